/*
 * Exposes Bluetooth device-under-test operations as test steps, each returning true on success or
 * false with an error message, and never letting an exception escape. BTDUT_SetConfigFile parses a
 * config file into btConfigFileHandle. BTDUT_Connect reads its ConnectionType, builds either a
 * BTDUT_FFA (DIAG) or BTDUT_SoC (SERIAL or USB) instance into dutInterface, and connects it. Every
 * later step forwards its arguments to that shared dutInterface after checking text input. Some
 * steps also depend on call order: the handshake mode must be set before connecting, and
 * BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_STATS relies on the packet type stored by the most recent RX
 * burst call.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO.Ports;
using System.Collections.Generic;
using System.Text.RegularExpressions;


using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.Database;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.LIBManager;
using RALNOZA.TILib.XML.Linq;
using RALNOZA.QMSLPhone;
using RALNOZA.DAL;
using RALNOZA.TILib.CommandConsoleCommon;
using RALNOZA.TILib.Domains;

namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Most steps share one shape. errorMessage starts as "", failures go through SetAndPrintError
    /// or SetAndPrintExceptionError, and the step returns false. Some steps test dutInterface for
    /// null and return false without an exception. Others have no such test and rely on the catch
    /// block to turn a NullReferenceException into the same false result.
    /// </summary>
    [QTMTestClass]
    public class BT_DUT : BTTestSuiteCommon
    {
        /// <summary>
        /// Holds the serial handshake chosen by BTDUT_SerailPortHandshakeMode, defaulting to
        /// Handshake.None. BTDUT_Connect copies it into a BTDUT_SoC instance only while connecting,
        /// so a change made after connecting does not reach the live instance.
        /// </summary>
        private Handshake handshakeOptions;
        /// <summary>
        /// Set only by a successful BTDUT_SetConfigFile and read by BTDUT_Connect for
        /// ConnectionType and the optional item dictionary. Until it is set, BTDUT_Connect fails
        /// through its catch block.
        /// </summary>
        private BTConfigFileParsing btConfigFileHandle;
        private Type dutType;
        /// <summary>
        /// Written by BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST and read by
        /// BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_STATS to pick the packet length for BER. The
        /// statistics therefore use the packet type of the latest RX burst call, or the enum's
        /// default value if that call never ran.
        /// </summary>
        private BlueTooth_PacketType PacketTypeOptions;
        /// <summary>
        /// Plain accessor over handshakeOptions. Setting it directly has the same effect as
        /// BTDUT_SerailPortHandshakeMode, including that it must happen before BTDUT_Connect.
        /// </summary>
        public Handshake HandshakeOptions
        {
            get { return handshakeOptions; }
            set { handshakeOptions = value; }
        }
        /// <summary>
        /// Read-only view of the shared instance. It is null before BTDUT_Connect and again after a
        /// successful BTDUT_Disconnect.
        /// </summary>
        public IBTDUT DUTInterface
        {
            get { return dutInterface; }
        }

        /// <summary>
        /// Requires a connected DIAG-type instance. logCode is parsed as bare hex digits, so "1366"
        /// becomes 0x1366 (4966 decimal). Text carrying a "0x" prefix throws FormatException, and a
        /// value above FFFF throws OverflowException. Both are reported through the catch block as
        /// a false result.
        /// </summary>
        [QTMParameter(ArgumentName = "logCode", IOType = ParameterIOType.OUT, DefaultValue = "1366", Description = "DIAG log code in hex, example = 0x1366", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_FFA_EnableHCIEventLogs(out string errorMessage, String logCode)
        {
            errorMessage = "";
			try
            {
                // A missing connection is reported directly, without throwing, so errorMessage
                // gets the plain text rather than exception details.
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please check BTDUT_Connect() not previously run");
                    return false;
                }
 
                // Only the DIAG-type class has the HCI log calls. Throwing here routes the message
                // through the exception path, and the cast on the next statement is then
                // guaranteed to succeed.
                if (!(dutInterface is BTDUT_FFA))
                {
                    throw new BTException("This test is only supported for MSM/MDM/APQ based targets");
                }
                
                ((BTDUT_FFA)dutInterface).EnableHCIEventLogs(UInt16.Parse(logCode, System.Globalization.NumberStyles.HexNumber));
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_EnableHCIEventLogs()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mirrors the enable step: the same guards and the same bare-hex parsing of logcode, but
        /// it calls DisableHCIEventLogs on the DIAG-type instance.
        /// </summary>
        [QTMParameter(ArgumentName = "logCode", IOType = ParameterIOType.OUT, DefaultValue = "1366", Description = "DIAG log code in hex, example = 0x1366", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_FFA_DisableHCIEventLogs(out string errorMessage, String logcode)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please check BTDUT_Connect() not previously run");
                    return false;
                }

                if (!(dutInterface is BTDUT_FFA))
                {
                    throw new BTException("This test is only supported for MSM/MDM/APQ based targets");
                }

                ((BTDUT_FFA)dutInterface).DisableHCIEventLogs(UInt16.Parse(logcode, System.Globalization.NumberStyles.HexNumber));
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_DisableHCIEventLogs()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the collected HCI event log text for the given hex log code. EventLog is preset
        /// to "" so it is empty whenever the step fails, including the early null return.
        /// </summary>
        [QTMParameter(ArgumentName = "logCode", IOType = ParameterIOType.OUT, DefaultValue = "1366", Description = "DIAG log code in hex, example = 0x1366", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "EventLog", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "BT event log", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_FFA_GetHCI_EventLogs(out string errorMessage, out string EventLog, String logCode)
        {
            errorMessage = "";
            EventLog = "";
            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please check BTDUT_Connect() not previously run");
                    return false;
                }

                if (!(dutInterface is BTDUT_FFA))
                {
                    throw new BTException("This test is only supported for MSM/MDM/APQ based targets");
                }

                // The log code goes through the same bare-hex parse as the enable step, so use the
                // same code value in both calls.
                EventLog = ((BTDUT_FFA)dutInterface).BT_GetHCI_EventLog(UInt16.Parse(logCode, System.Globalization.NumberStyles.HexNumber));
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_GetHCI_EventLogs()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts six comma-separated hex bytes into a six-byte array in reverse order. For
        /// example, "00,11,22,33,44,55" yields {0x55,0x44,0x33,0x22,0x11,0x00}. Unlike most helpers
        /// here, it reports problems by throwing, and the calling step catches the exception.
        /// </summary>
        private byte[] ParseBluetoothAddress(String btAddress)
        {
            // A null address gets a readable message instead of the NullReferenceException that
            // Split would raise.
            if (btAddress == null)
            {
                throw new Exception("Failed to find Bluetooth address from the config file");
            }

            string[] strArray = btAddress.Split(new char[] { ',' });
            // Exactly six fields are required. "BD,35,9C" or a seven-field string fails here
            // before any parsing.
            if (strArray.Length != 6)
            {
                throw new Exception("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            }
            else
            {
                byte[] bdAddressArray = new byte[6];
                for (int i = 0; i < 6; i++)
                {
                    // The first text field lands at index 5 and the last at index 0. HexNumber
                    // tolerates leading and trailing spaces but not a "0x" prefix. A field above
                    // FF throws OverflowException.
                    bdAddressArray[5 - i] = Byte.Parse(strArray[i], System.Globalization.NumberStyles.HexNumber);
                }
                return bdAddressArray;
            }
        }


        /// <summary>
        /// BTConfigFile is assigned before the existence check, so it holds the new path even when
        /// the step fails. btConfigFileHandle keeps its previous value in that case, because a
        /// missing file or a parser exception stops the step before the assignment.
        /// </summary>
        [QTMParameter(ArgumentName = "BTConfigFilename", DisplayHint = DisplayHints.File)]
        public bool BTDUT_SetConfigFile(out string errorMessage, String BTConfigFilename)
        {
            BTConfigFile = BTConfigFilename;
            try
            {
                errorMessage = "";
                if (!File.Exists(BTConfigFile))
                {
                    throw new BTException("BT Config File not found  @ location: " + BTConfigFile);
                }
                btConfigFileHandle = new BTConfigFileParsing(BTConfigFile);
                  // The logged class name and DLL are for display only. BTDUT_Connect chooses the
                  // implementation from ConnectionType and uses these values only inside one error
                  // message.
                  DebugMessage.Write(debugWindowName, "\nClass name: " + btConfigFileHandle.DUTClassName + "\nDLL name and location : " + btConfigFileHandle.DUTInterfaceDLL);
                return true;
            }

            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetBTConfigFile()");
                return false;
            }

        }
        /// <summary>
        /// Allowed only on a connected DIAG-type instance, although the call itself goes through
        /// the interface. The chip ID is passed on unchanged, with no range check here.
        /// </summary>
        [QTMParameter(ArgumentName = "BluetoothChipID", IOType = ParameterIOType.IN, DefaultValue = "0", Description = "Bluetooth Chip ID = 0, for WCN2243 and WCN36xx , = 3002, for AR3002 chipset", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_SetBluetoothChipID(out string errorMessage, int BluetoothChipID)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }
                else
                {
                    if (!(dutInterface is BTDUT_FFA))
                    {
                        throw new BTException("This test is only supported for MSM/MDM/APQ based targets");
                    }
                }
                dutInterface.SetBluetoothChipID(BluetoothChipID);
                return true;
            }

            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_FFA_SetBluetoothChipID()");
                return false;
            }
        }

        /// <summary>
        /// Only stores the mode. It affects a SERIAL or USB connection solely when called before
        /// BTDUT_Connect, which copies the value into the new instance.
        /// </summary>
        [QTMParameter(ArgumentName = "HandshakeMode", IOType = ParameterIOType.IN, DefaultValue = "0", Description = "SERIAL port handshake mode, this option must be set before connection", DisplayHint = DisplayHints.DropDownList)]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_SerailPortHandshakeMode(out string errorMessage, Handshake HandshakeMode)
        {
            errorMessage = "";
            try
            {
                HandshakeOptions = HandshakeMode;
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SerailPortHandshakeMode()");
                return false;
            }

        }

        /// <summary>
        /// Works on either connection type. Passing true disables the legacy logging mode and false
        /// enables it, exactly as forwarded to DisableLegacyLoggingMode.
        /// </summary>
        [QTMParameter(ArgumentName = "disableLegacyLogMode", IOType = ParameterIOType.IN, DefaultValue = "False", Description = "Disable = true,Enable = false", DisplayHint = DisplayHints.BoolTrueIsTrue)]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_FFA_DisableLegacyLogMode(out string errorMessage, bool disableLegacyLogMode)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }

                dutInterface.DisableLegacyLoggingMode(disableLegacyLogMode);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_FFA_EnableLegacyLogMode()");
                return false;
            }
        }

        /// <summary>
        /// Builds and connects the device instance. It requires a prior successful
        /// BTDUT_SetConfigFile. The return value is whatever the instance's Connect returns, so a
        /// false from there leaves errorMessage empty. Each call creates a fresh instance and
        /// overwrites dutInterface, so run BTDUT_Disconnect first if an earlier connection should
        /// be closed.
        /// </summary>
        [QTMTest(Description = "This test makes connection to device under test. Get the SW version from the device and does HCI reset after connection. HCI reset is optional", ErrorCode = "0")]
        [QTMParameter(ArgumentName = "SWVersion", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "SW version", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
		public bool BTDUT_Connect(out string errorMessage, out String SWVersion)
        {
            errorMessage = "";
            SWVersion = "";
            try
            {
                // This dereference runs before any null test of btConfigFileHandle. Without a
                // loaded config file it throws NullReferenceException, which the catch block
                // reports as a failed connect.
                Dictionary<String, String> OptionalConfigureOptions = btConfigFileHandle.DUTOptionalItems;
                String OptionalConfigValue = "";

                if (OptionalConfigureOptions.TryGetValue("ConnectionType", out OptionalConfigValue) == false)
                {
                     throw new BTException("Failed to get Connection Type from the config file, valid connection types are 1. DIAG, 2. SERIAL, 3. USB");    
                }
                else
                {
                    bool setCorrectDUTInterface = false;

                    // ToUpper makes the match case-insensitive, so "diag" and "Diag" both select
                    // the DIAG path. Surrounding spaces are not trimmed, so " DIAG" falls through
                    // to the invalid-type exception.
                    if (OptionalConfigValue.ToUpper().Equals("DIAG"))
                    {
                        // dutInterface is assigned before Connect runs, so it stays non-null even
                        // if the connection attempt throws or returns false. Later steps then pass
                        // their null guards and fail inside the device calls instead.
                        dutInterface = (IBTDUT)new BTDUT_FFA();
                        setCorrectDUTInterface = true;
                    }
                    else if (OptionalConfigValue.ToUpper().Equals("SERIAL"))
                    {
                        // SERIAL and USB both create the same BTDUT_SoC class. How the two are
                        // told apart is left to that class, which reads the same optional items.
                        dutInterface = (IBTDUT)new BTDUT_SoC();
                        setCorrectDUTInterface = true;
                    }
                    else if (OptionalConfigValue.ToUpper().Equals("USB"))
                    {
                        dutInterface = (IBTDUT)new BTDUT_SoC();
                        setCorrectDUTInterface = true;
                    }
                    else
                    {
                        throw new BTException("Failed to get valid Connection Type from the config file, valid connection types are 1. DIAG, 2. SERIAL, 3. USB");
                    }
                    
                    if (btConfigFileHandle != null)
                    {
                        if (setCorrectDUTInterface)
                        {
                            // The whole optional item dictionary from the config file is handed
                            // over before Connect, so the instance can read its connection
                            // settings during Connect.
                            dutInterface.OptionalConfigureInfoList = btConfigFileHandle.DUTOptionalItems;

                            // Only the SoC class takes a handshake setting. A DIAG connection
                            // ignores whatever BTDUT_SerailPortHandshakeMode stored.
                            if (dutInterface is BTDUT_SoC)
                            {
                                ((BTDUT_SoC)dutInterface).HandshakeOptions = HandshakeOptions;
                            }

                            return dutInterface.Connect(out SWVersion);
                        }
                        else
                            throw new BTException("Failed to find the DUT class name :" + btConfigFileHandle.DUTClassName + " in DLL  : " + btConfigFileHandle.DUTInterfaceDLL);
                    }
                    else
                        throw new BTException("Initialize BT config file");
                }
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_Connect()");
                return false;
            }
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_Disconnect(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.Disconnect();
                dutInterface = null;
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_Disconnect()");
                return false;
            }
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_HCIReset(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }
                dutInterface.HCIReset();
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_HCIReset()");
                return false;
            }
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_EnableBT_DUTMode(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }
                dutInterface.EnableBluetoothTestMode();
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_EnableBT_DUTMode()");
                return false;
            }
        }


        [QTMParameter(ArgumentName = "delay_ms", IOType = ParameterIOType.IN, DefaultValue = "1000", Description = "Delay after BT TX Start Burst command is issued", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_SetDelayAfterTxON(int delay_ms, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                System.Reflection.PropertyInfo prop = dutInterface.GetType().GetProperty("DelayAfterTxON_ms");
                prop.SetValue(dutInterface, delay_ms, null);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetDelayAfterTxON()");
                return false;
            }
        }

        [QTMParameter(ArgumentName = "delay_ms", IOType = ParameterIOType.IN, DefaultValue = "1000", Description = "Delay after HCI reset is issued", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_SetDelayAfterHCIReset(int delay_ms, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                System.Reflection.PropertyInfo prop = dutInterface.GetType().GetProperty("DelayAfterHCIReset_ms");
                prop.SetValue(dutInterface, delay_ms, null);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SetDelayAfterHCIReset()");
                return false;
            }
        }

        [QTMParameter(ArgumentName = "HCICommand", IOType = ParameterIOType.IN, DefaultValue = "01,03,0C,00", Description = "Comma separated HCI command, example for HCI Reset = 01,03,0C,00", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_Send_HCI_Command(String HCICommand, out string errorMessage)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                return false;
            }

            try
            {   string[] strArray = HCICommand.Split(',');
                 // The packet is exactly as long as the number of fields. No minimum or maximum
                 // length is enforced here.
                 byte[] aPacket = new byte[strArray.Length];
                 
                 for (int i = 0; i < strArray.Length;i++ )
                     aPacket[i] = Byte.Parse(strArray[i], System.Globalization.NumberStyles.HexNumber);

                dutInterface.SendHCICommands(aPacket);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_Send_HCI_Command()");
                return false;
            }
            return true;
        }

        [QTMParameter(ArgumentName = "RSSIdBm", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "RSSI value in dBm", DisplayHint = DisplayHints.None, UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "RxChannel", IOType = ParameterIOType.IN, DefaultValue = "39", Description = "Rx Channel 0-78", DisplayHint = DisplayHints.None, UnitOfMeasure = "")]
        public bool GetRSSI(out string errorMessage, int RxChannel, out double RSSIdBm)
        {
            errorMessage = "";
            RSSIdBm = -999;
            try
            {
                RSSIdBm = dutInterface.GetRSSI(RxChannel);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                return false;
            }
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "NVMFilename", IOType = ParameterIOType.IN, DefaultValue = "", Description = "Location of NVM file name", DisplayHint = DisplayHints.File, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "skipResponseChecks", IOType = ParameterIOType.IN, DefaultValue = "No", Description = "Skip response checks", DisplayHint = DisplayHints.BoolTrueIsYes, UnitOfMeasure = "NA")]
        public bool BTDUT_LoadNVMFile(String NVMFilename, bool skipResponseChecks, out string errorMessage)
        {
            errorMessage = "";
            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                return false;
            }
            try
            {
                dutInterface.LoadNVMFile(NVMFilename, skipResponseChecks);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_LoadNVMFile()");
                return false;
            }
            return true;
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "FirmwarePatchFilename", IOType = ParameterIOType.IN, DefaultValue = "", Description = "Location of firmware patch file", DisplayHint = DisplayHints.File, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "skipResponseChecks", IOType = ParameterIOType.IN, DefaultValue = "No", Description = "Skip response checks", DisplayHint = DisplayHints.BoolTrueIsYes, UnitOfMeasure = "NA")]
        public bool BTDUT_PatchFirmware(String FirmwarePatchFilename, bool skipResponseChecks, out string errorMessage)
        {
            errorMessage = "";
            
            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                return false;
            }

            try
            {
                dutInterface.PatchFirmware(FirmwarePatchFilename, skipResponseChecks);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PatchFirmware()");
                return false;
            }
            return true;
        }
      
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "Address", IOType = ParameterIOType.IN, DefaultValue = "000123ac", Description = "4 byte address in hex example: 000123ac", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "Data", IOType = ParameterIOType.IN, DefaultValue = "11223344", Description = "4 byte data in hex example: 11223344", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PokeType", IOType = ParameterIOType.IN, DefaultValue = "Poke32", Description = "poke type options = Poke8, Poke16 and Poke32", DisplayHint = DisplayHints.DropDownList, UnitOfMeasure = "NA")]
        public bool BTDUT_Poke(String Address, String Data, PokeOptions PokeType, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }
                // The optional prefix is removed before the length limits apply. "0x000123AC"
                // becomes "000123AC", eight digits, and passes. "0x1000123AC" keeps nine digits
                // and fails.
                Address = ConfirmStart_0X(Address);
                Data = ConfirmStart_0X(Data);
		
                // ConfirmHex rejects an empty string, so an empty or prefix-only Address fails
                // here.
                if (!ConfirmHex(Address))
                    throw new BTException("Address contains invalid hex characters");
                
                if (Address.Length > 8)
                    throw new BTException("Invalid length of Address field");
                
                // Data is limited to eight hex digits after the prefix is stripped. An empty Data
                // passes this length test but then fails the hex test.
                if (Data.Length > 8)
                    throw new BTException("Invalid length of Data field");
                
                if (!ConfirmHex(Data))
                    throw new BTException("Data contains invalid hex characters");
	
                // Address and Data are forwarded as stripped hex text. Conversion to numbers and
                // the meaning of PokeType belong to the instance's Poke.
                dutInterface.Poke(Address, Data, PokeType);		
            }

            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_Poke()");
                return false;
            }
		
            return true;
        }
        /// <summary>
        /// True only for one or more hex digits, in either case, with nothing else in the string.
        /// For example, "1a2B" passes, while "", "12 34" and "0x12" fail.
        /// </summary>
        private bool ConfirmHex(string hexString)
        {
            Regex my_Reg = new Regex(@"^[0-9A-F]+$"
                             , RegexOptions.Singleline |
                              RegexOptions.IgnoreCase);
            return (my_Reg.IsMatch(hexString));
        }

        /// <summary>
        /// Removes a single leading "0x" or "0X" only when more characters follow. "0x1A" becomes
        /// "1A". "0x" alone is returned unchanged and then fails ConfirmHex. "0x0x1A" becomes
        /// "0x1A", which also fails.
        /// </summary>
        private string ConfirmStart_0X(string hexString)
        {
            if (hexString.Length > 2 && hexString.Substring(0,2).ToUpper().Equals("0X"))
		    {
			   hexString = hexString.Substring(2, hexString.Length - 2);
		    }			
		    return hexString;
        }

        [QTMParameter(ArgumentName = "PeekType", IOType = ParameterIOType.IN, DefaultValue = "Peek32", Description = "peek type options = Peek8, Peek16 and Peek32", DisplayHint = DisplayHints.DropDownList, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "Address", IOType = ParameterIOType.IN, DefaultValue = "000123ac", Description = "4 byte address in hex example: 000123ac", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "PeekValueHex", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "Peek value in hex", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PeekValue", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "Peek value in decimal", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        public bool BTDUT_Peek(String Address, PeekOptions PeekType, out string PeekValueHex, out int PeekValue , out string errorMessage)
        {
            errorMessage = "";
            PeekValueHex = "";
            PeekValue = 0;

            try
            {	
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }
                Address = ConfirmStart_0X(Address);
                
                if (Address.Length > 8)
                   throw new BTException("Invalid length of Address field");

                if (!ConfirmHex(Address))
                    throw new BTException("Address contains invalid hex characters");

                // The instance fills both the hex text and the decimal value of the read.
                dutInterface.Peek(Address, out PeekValueHex, PeekType, out PeekValue);
               
            }
		
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_Peek");
                return false;
            }
            return true;
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "Address", IOType = ParameterIOType.IN, DefaultValue = "0000",
            Description = "2 byte address in hex example: 0000", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "Data", IOType = ParameterIOType.IN, DefaultValue = "C0",
            Description = "1 byte data in hex example: C0", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        public bool BTDUT_SSBI_Write(String Address, String Data, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }
                
                Address = ConfirmStart_0X(Address);
                Data = ConfirmStart_0X(Data);

                if (!ConfirmHex(Address))
                    throw new BTException("Address contains invalid hex characters");
                
                if (Address.Length > 4)
                    throw new BTException("Invalid length of Address field");

                if (Data.Length > 2)
                    throw new BTException("Invalid length of Data field");

                if (!ConfirmHex(Data))
                    throw new BTException("Data contains invalid hex characters");
                
                dutInterface.SSBI_Write(Address, Data);
            }

            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SSBI_Write()");
                return false;
            }
            return true;
        }

        [QTMParameter(ArgumentName = "Address", IOType = ParameterIOType.IN, DefaultValue = "0000",
           Description = "2 byte address in hex example: 0000", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "PeekValueHex", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "Peek value in hex", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PeekValue", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "Peek value in decimal", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        public bool BTDUT_SSBI_Read(String Address, out string PeekValueHex, out int PeekValue, out string errorMessage)
        {
            errorMessage = "";

            PeekValueHex = "";
            PeekValue = 0;

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }
                Address = ConfirmStart_0X(Address);

                if (Address.Length > 4)
                    throw new BTException("Invalid length of Address field");

                if (!ConfirmHex(Address))
                    throw new BTException("Address contains invalid hex characters");

                dutInterface.SSBI_Read(Address, out PeekValueHex, out PeekValue);

            }

            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SSBI_Read");
                return false;
            }
            return true;
        }


        [QTMParameter(ArgumentName = "maxHCICommandEventTimeout", IOType = ParameterIOType.IN, DefaultValue = "5000", UnitOfMeasure = "ms", Description = "max HCI command event timeout,default value = 5000ms", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_SetMaxHCICommandEventTimeout(out string errorMessage, int maxHCICommandEventTimeout)
        {
            errorMessage = "";
            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }

                if (!(dutInterface is BTDUT_SoC))
                {
                    throw new BTException("This test is only supported for SoC (SERIAL/USB) based targets");
                }
                ((BTDUT_SoC)dutInterface).MaxHCICommandEventTimeout = maxHCICommandEventTimeout;

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SetMaxHCICommandEventTimeout()");
                return false;
            }
        }



        [QTMParameter(ArgumentName = "RxChannel", IOType = ParameterIOType.IN, DefaultValue = "0", Description = "Rx Channel (Range - 0-78, even only)", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_LE_RX_Command(out string errorMessage, int RxChannel)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                return false;
            }

            try
            {
                dutInterface.BT_LE_RX_Command(RxChannel);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_LE_RX_Command()");
                return false;
            }
            return true;
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "NumOfPackets", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "Number of LE received packets", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        public bool BTDUT_LE_Test_End(out string errorMessage, out short NumOfPackets)
        {
            errorMessage = "";
            NumOfPackets = 0;

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Was BTDUT_Connect() not previously run");
                return false;
            }


            try
            {
                dutInterface.BT_LE_Test_End(out NumOfPackets);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_LE_Test_End()");
                return false;
            }
            return true;
        }

        [QTMParameter(ArgumentName = "TxChannel", IOType = ParameterIOType.IN, DefaultValue = "0", Description = "Tx Channel (Range - 0-78, even only)", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "PayloadLength", IOType = ParameterIOType.IN, DefaultValue = "37", Description = "Payload length", DisplayHint = DisplayHints.None, UnitOfMeasure = "Byte(s)")]
        [QTMParameter(ArgumentName = "TransmitPattern", IOType = ParameterIOType.IN, DefaultValue = "PN_9", Description = "TransmitPattern", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        public bool BTDUT_LE_TX_Command(out string errorMessage, int TxChannel, byte PayloadLength, BT_LE_TransmittPatternPayload TransmitPattern)
        {
            errorMessage = "";
            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                return false;
            }

            try
            {
                dutInterface.BT_LE_TX_Command(TxChannel, PayloadLength, TransmitPattern);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_LE_TX_Command()");
                return false;
            }
            return true;
        }

        [QTMParameter(ArgumentName = "PowerLevel", IOType = ParameterIOType.IN, DefaultValue = "9", Description = "Bluetooth Power Level (WCN36x0/WCN2243 = 0-9, AR3002 = 0-7", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "TxChannel", IOType = ParameterIOType.IN, DefaultValue = "0", Description = "Channel range (0-78))", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PacketType", IOType = ParameterIOType.IN, DefaultValue = "BT_DH5", Description = "Bluetooth packet type", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "TransmitPattern", IOType = ParameterIOType.IN, DefaultValue = "PSEUDO_RANDOM", Description = "Bluetooth transmit pattern", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "BluetoothAddress", IOType = ParameterIOType.IN, DefaultValue = "BD,35,9C,BD,35,9C", Description = "Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "EnableHopping", IOType = ParameterIOType.IN, DefaultValue = "Off", Description = "All Tx non-signaling tests require hopping OFF, Enable hoppig is used for Out of Band emissions test", DisplayHint = DisplayHints.BoolTrueIsOn, UnitOfMeasure = "NA")]
        public bool BTDUT_PROD_TEST_SUBCOMMAND_TEST_TX_BURST(out string errorMessage, int TxChannel, BlueTooth_PacketType PacketType, BlueTooth_TransmittPatternPayload TransmitPattern, byte PowerLevel, String BluetoothAddress, bool EnableHopping)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Please check BTDUT_Connect() or BTDUT_SetConfigFile() not previously run");
                return false;
            }
            try
            {
                byte[] bdAddressArray = ParseBluetoothAddress(BluetoothAddress);
                dutInterface.StartTXBurst(TxChannel, PacketType, TransmitPattern, PowerLevel, bdAddressArray, EnableHopping);       
            }

            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_StartTXBurst()");
                return false;
            }

            return true;
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "RxChannel", IOType = ParameterIOType.IN, DefaultValue = "0", Description = "Channel range (0-78))", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "BluetoothAddress", IOType = ParameterIOType.IN, DefaultValue = "BD,35,9C,BD,35,9C", Description = "Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PacketType", IOType = ParameterIOType.IN, DefaultValue = "BT_DH5", Description = "Bluetooth packet type", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "LTAddress", IOType = ParameterIOType.IN, DefaultValue = "0", Description = "Bluetooth LT/AM Address", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        public bool BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST(out string errorMessage, int RxChannel, String BluetoothAddress, BlueTooth_PacketType PacketType, byte LTAddress)
        {
            errorMessage = "";
            PacketTypeOptions = PacketType;

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                return false;
            }
            
            try
            {
                // Uses the same reversed byte order as the TX burst step, so both steps read one
                // address string the same way.
                byte[] bdAddressArray = ParseBluetoothAddress(BluetoothAddress);
                dutInterface.StartRXBurst(RxChannel, bdAddressArray, PacketType, LTAddress);
            }

            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "StartRXBurst()");
                return false;
            }

            return true;
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "NumOfPackets", IOType = ParameterIOType.IN, DefaultValue = "100", Description = "number of packets to receive", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        public bool BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST_CONFIG(out string errorMessage, int NumOfPackets)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                return false;
            }

            try
            {
                dutInterface.RXBurstConfig(NumOfPackets);
            }

            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "RXBurstConfig()");
                return false;
            }

            return true;
        }




        [QTMParameter(ArgumentName = "BER", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "BER %", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_STATS(out string errorMessage, out double BER)
        {
            errorMessage = "";
            BER = -99;
            // This preallocated array is replaced by the out argument of GetRxStats. Its own five
            // slots are never read.
            BTRxStatsChannel[] arrRxStats = new BTRxStatsChannel[5];

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                return false;
            }

            try
            {
                dutInterface.GetRxStats(out arrRxStats);

                BTRxStatsChannel avgRxStats = new BTRxStatsChannel();
                
                int averageRSSI = 0;
                // Exactly entries 0 to 4 are read. A returned array with fewer than five entries
                // throws IndexOutOfRangeException, which is reported as a failure. Any entries
                // beyond five are ignored.
                for (int i = 0; i < 5; i++)
                {
                    // Despite the variable name, every counter field here holds the sum over the
                    // five records, not an average.
                    avgRxStats.packetReceived += arrRxStats[i].packetReceived;
                    avgRxStats.packetAccessError += arrRxStats[i].packetAccessError;
                    avgRxStats.crcError += arrRxStats[i].crcError;
                    avgRxStats.firstHalfBitErrors += arrRxStats[i].firstHalfBitErrors;
                    avgRxStats.hecError += arrRxStats[i].hecError;
                    avgRxStats.lastHalfBitErrors += arrRxStats[i].lastHalfBitErrors;
                    avgRxStats.totalPacketBitErrors += arrRxStats[i].totalPacketBitErrors;
                    averageRSSI += arrRxStats[i].rssiReading;
                }

                // Integer division truncates toward zero. For example, readings -70, -71, -71, -72
                // and -73 sum to -357, and -357 / 5 gives -71, not -71.4 or -72.
                averageRSSI /= 5;
                avgRxStats.rssiReading = averageRSSI;

                DebugMessage.Write(logWindowName, string.Format("Total Packets Received : {0}", avgRxStats.packetReceived));
                DebugMessage.Write(logWindowName, string.Format("Total Access Errors : {0}", avgRxStats.packetAccessError));
                DebugMessage.Write(logWindowName, string.Format("Total CRC errors : {0}", avgRxStats.crcError));
                DebugMessage.Write(logWindowName, string.Format("Total HEC errors : {0}", avgRxStats.hecError));
                DebugMessage.Write(logWindowName, string.Format("Total Last Half Bit Errors : {0}", avgRxStats.lastHalfBitErrors));
                DebugMessage.Write(logWindowName, string.Format("Total Packet Bit Errors : {0}", avgRxStats.totalPacketBitErrors));
                DebugMessage.Write(logWindowName, string.Format("RSSI : {0}", avgRxStats.rssiReading));
                
                // The packet length comes from the packet type stored by the latest RX burst call.
                // Calling this step without that call uses the enum's default type.
                ushort bitLength = GetPacketLength(PacketTypeOptions);
                
                // Bit errors are divided by packets received minus access errors, then by the
                // packet bit count (bitLength times 8). For example, 270 errors, 100 received, 10
                // access errors and bitLength 339 give 270 / 90 / 2712 × 100 ≈ 0.110619 percent.
                BER = ((double)avgRxStats.totalPacketBitErrors / (avgRxStats.packetReceived - avgRxStats.packetAccessError) / (bitLength * 8)) * 100;
                
                // Rounded to six decimal places with Math.Round's default banker's rounding, so
                // 0.1106194690 becomes 0.110619.
                BER = Math.Round(BER, 6);
            }

            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetRxStats()");
                return false;
            }

            return true;
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "PacketType", IOType = ParameterIOType.IN, DefaultValue = "BT_DH5", Description = "Bluetooth packet type", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "PacketsReceived", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "Total packets received", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "PacketsWithCRCErrors", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "Total CRC packets received", DisplayHint = DisplayHints.None)]
        public bool BTDUT_PROD_TEST_HCI_GET_PER_AR3002(out string errorMessage, out uint PacketsReceived, out uint PacketsWithCRCErrors, BlueTooth_PacketTypeAR3002PER PacketType )
        {
            errorMessage = "";
            PacketsWithCRCErrors = 999;
            PacketsReceived = 0;


            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }
                BTRXPERStatsAR3002 perStats = new BTRXPERStatsAR3002();

                dutInterface.PROD_TEST_HCI_GET_PER_AR3002(out perStats, PacketType);
                PacketsReceived = perStats.packetReceived;
                PacketsWithCRCErrors = perStats.packetCRCErrors;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_HCI_GET_PER_AR3002()");
                return false;
            }
            return true;
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "PowerLevel", IOType = ParameterIOType.IN, DefaultValue = "7", Description = "Power Level (0-7)", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "TxChannel", IOType = ParameterIOType.IN, DefaultValue = "0", Description = "Bluetooth Tx Channel (0-78)", DisplayHint = DisplayHints.None)]
        public bool BTDUT_PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002(out string errorMessage, byte TxChannel, byte PowerLevel)
        {
            errorMessage = "";

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002(TxChannel, PowerLevel);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002()");
                return false;
            }
            return true;
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "TxChannel", IOType = ParameterIOType.IN, DefaultValue = "0", Description = "Bluetooth Tx Channel (0-78)", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "TransmitType", IOType = ParameterIOType.IN, DefaultValue = "BT_1_CARRIER", Description = "Bluetooth Transmit type", DisplayHint = DisplayHints.DropDownList)]
        [QTMParameter(ArgumentName = "PowerLevel", IOType = ParameterIOType.IN, DefaultValue = "9", Description = "Power Level (0-9)", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "PatternLength", IOType = ParameterIOType.IN, DefaultValue = "32", Description = "Bluetooth Pattern length, one byte, not valid for carrier only mode", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "BitPattern", IOType = ParameterIOType.IN, DefaultValue = "11111111", Description = "Bluetooth Bit Pattern, not valid for carrier only mode", DisplayHint = DisplayHints.None)]
        public bool BTDUT_PROD_TEST_SUBCOMMAND_TEST_TXContinuous(out string errorMessage, byte TxChannel, byte PowerLevel, BlueTooth_TransmitType TransmitType, byte PatternLength, UInt32 BitPattern)
        {
            errorMessage = "";

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY(TxChannel, PowerLevel, TransmitType, PatternLength, BitPattern);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_SUBCOMMAND_TEST_TXContinuous()");
                return false;
            }
            return true;
        }

        [QTMTest(Description = "This command stops the Tx/Rx started using PROD Tx/Rx burst command")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        public bool BTDUT_PROD_TEST_STOP(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                dutInterface.PROD_TEST_STOP();
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_STOP()");
                return false;
            }
        }

        [QTMParameter(ArgumentName = "Averages", IOType = ParameterIOType.IN, DefaultValue = "1", Description = "Number of averages", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "TxMode", IOType = ParameterIOType.IN, DefaultValue = "TxMode2_BR_EDR", Description = "Tx mode options enum", DisplayHint = DisplayHints.DropDownList)]
        [QTMParameter(ArgumentName = "TxChannel", IOType = ParameterIOType.IN, DefaultValue = "0", Description = "Bluetooth Tx Channel (0-78)", DisplayHint = DisplayHints.None)]
        public bool BTDUT_PROD_TEST_ListMode_TX(out string errorMessage, byte TxChannel, Int32 Averages, Bluetooth_ListMode_TxMode TxMode)
        {
            errorMessage = "";
            try
            {
                byte[] syncPattern = new byte[6];
                dutInterface.PROD_TEST_ListMode_TX(TxChannel, TxMode, Averages, syncPattern);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_ListMode_TX()");
                return false;
            }
        }

        /// <summary>
        /// Takes the Bluetooth and LT addresses from the non-signaling tester's list-mode waveform,
        /// so the device receives with the addresses that waveform carries. If the tester object
        /// does not implement the list-mode interface, the cast throws InvalidCastException and the
        /// step fails.
        /// </summary>
        public bool BTDUT_PROD_TEST_ListMode_RX(out string errorMessage, byte RxChannel, UInt32 NumberOfPacketsForEachMode)
        {
            errorMessage = "";
            try
            {
                ListModeRxBD_LTAddress bd_ltaddress = new ListModeRxBD_LTAddress();
                ((RALNOZA.TILib.WCNTester.IWCNTesterInterface_BT_ListMode)BTTestBox_NonSignaling).GetListModeWaveformBD_LTAddress(out bd_ltaddress);
                // The per-mode packet count and the tester-supplied addresses are forwarded
                // unchanged.
                dutInterface.PROD_TEST_ListMode_RX(RxChannel, NumberOfPacketsForEachMode, bd_ltaddress.BDAddress, bd_ltaddress.LTAddress);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_ListMode_RX()");
                return false;
            }
        }
        /// <summary>
        /// Success here means only that PROD_TEST_ListMode_RxStats returned without throwing. The
        /// statistics it fills are not copied to any output of this step.
        /// </summary>
        public bool BTDUT_PROD_TEST_ListMode_RXStats(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                BTListModeRxStats[] arrRxStats = new BTListModeRxStats[5];
                dutInterface.PROD_TEST_ListMode_RxStats(out arrRxStats);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_ListMode_RXStats()");
                return false;
            }
        }


        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "BDAddress", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "Bluetooth Address", DisplayHint = DisplayHints.None)]
        public bool BTDUT_FTM_BT_GET_BD_ADDR(out string errorMessage, out string BDAddress)
        {
            errorMessage = "";
            BDAddress = "";


            try
            {
                byte[] bdAddress = ((BTDUT_FFA)dutInterface).FTM_BT_GET_BD_ADDR();

                // Any length other than six is treated as an error, so BDAddress stays "" instead
                // of holding a partial address.
                if (bdAddress.Length != 6)
                    throw new WCNCustomException("Incorrect length of Bluetooth Address");
                else
                {
                    for(int i=0 ; i< bdAddress.Length; i++)
                    {
                        // "X2" formatting pads to two digits, so byte 0x05 prints as "05". The
                        // bytes {0x00,0x05,0x9C,0xBD,0x35,0x0A} print as "00:05:9C:BD:35:0A".
                        BDAddress += bdAddress[i].ToString("X2");
                        // A separator is added after every byte except the last, giving five
                        // colons for six bytes.
                        if (i != (bdAddress.Length-1)) 
                            BDAddress += ":";
                    }
                 }
                return true;
            }

            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_FTM_BT_GET_BD_ADDR()");
                return false;
            }
        }

        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.OUT, DefaultValue = "", Description = "error message from test", DisplayHint = DisplayHints.None)]
        [QTMParameter(ArgumentName = "BDAddress", IOType = ParameterIOType.IN, DefaultValue = "BD,35,9C,BD,35,9C", Description = "Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C", TestList = "BTDUT_FTM_BT_SET_BD_ADDR", DisplayHint = DisplayHints.None, UnitOfMeasure = "NA")]
        public bool BTDUT_FTM_BT_SET_BD_ADDR(out string errorMessage, String BDAddress)
        {
            errorMessage = "";
            
            try
            {
                string[] strArray = BDAddress.Split(new char[] { ',' });
                // Exactly six fields are required before any parsing. A null BDAddress fails one
                // step earlier, at Split, and is reported through the catch block.
                if (strArray.Length != 6)
                {
                    throw new Exception("Bluetooth address is not in correct format, Sample : BD,35,9C,BD,35,9C");
                }

                byte[] bdAddressArray = new byte[6];
                for (int i = 0; i < 6; i++)
                {
                    // Each field is parsed as bare hex with no "0x" prefix. A field above FF
                    // throws OverflowException and no address is written.
                    bdAddressArray[i] = Byte.Parse(strArray[i], System.Globalization.NumberStyles.HexNumber);
                }

                // The DIAG-type cast fails for SoC instances and for a missing connection. Either
                // way the step returns false through the catch block.
                return ((BTDUT_FFA)dutInterface).FTM_BT_SET_BD_ADDR(bdAddressArray);
            }

            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_FTM_BT_SET_BD_ADDR()");
                return false;
            }
        }

    }
}
