/*
 * Exposes Bluetooth device-under-test operations as QTM test methods, each returning true on
 * success or false with a filled errorMessage. BTDUT_SetConfigFile parses a config file into
 * btConfigFileHandle. BTDUT_Connect reads connection keys from that handle and either creates a
 * BTDUT_JTAG link directly or builds a resource string that ConnectDutUsingDutType hands to a new
 * BTDUT_FFA. The resulting object lives in the inherited dutInterface field, which the other tests
 * call into, many after a null check and some after casting it to BTDUT_FFA or BTDUT_SoC. Some
 * state carries across calls: RX_BURST records the packet type that RX_STATS later uses for BER,
 * and reconnecting replaces the DUT object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RALNOZA.QTMDotNetKernelInterface;
using System.IO;
using RALNOZA.TILib.WCNTester;

namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Each public method with a QTMTest attribute is one test step, and its QTMParameter
    /// attributes describe its inputs and outputs to the host by ArgumentName. Most failures are
    /// caught and reported through the base class helpers SetAndPrintError or
    /// SetAndPrintExceptionError, so a caller mostly sees only the bool result and the errorMessage
    /// text. The nested CSR enums at the end are public and are used as test parameter types.
    /// </summary>
    [QTMTestClass]
    public class BT_DUT : BTTestSuiteCommon
    {
        /// <summary>
        /// Backing store for HandshakeOptions. Within this class only BTDUT_SerailPortHandshakeMode
        /// writes it, through the property.
        /// </summary>
        private System.IO.Ports.Handshake handshakeOptions;
        /// <summary>
        /// Parsed config file created by BTDUT_SetConfigFile. BTDUT_Connect and
        /// BTDUT_SET_BAUDRATE_AND_SLEEP throw while it is still null, so BTDUT_SetConfigFile has to
        /// run first in a session. BTDUT_GetValueFromConfigFile parses into its own local and never
        /// changes this field.
        /// </summary>
        private BTConfigFileParsing btConfigFileHandle;
        /// <summary>
        /// Packet type from the last BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST call.
        /// BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_STATS reads it to get the packet length for BER.
        /// Until an RX burst has run, it holds the enum's default value of zero.
        /// </summary>
        private BlueTooth_PacketType PacketTypeOptions;
        /// <summary>
        /// Transport library name that ConnectDutUsingDutType passes on every BTDUT_FFA connection,
        /// whichever connection type led there.
        /// </summary>
        private string userDefinedTransportDll = "QMSL_BT_Transport.dll";
        
        /// <summary>
        /// Plain get and set over handshakeOptions with no validation, so any Handshake value,
        /// including an undefined numeric one, is stored as given.
        /// </summary>
        public System.IO.Ports.Handshake HandshakeOptions
        {
            get { return handshakeOptions; }
            set { handshakeOptions = value; }
        }

        /// <summary>
        /// Read-only view of the inherited dutInterface field that the connect methods assign.
        /// Callers cannot replace the DUT object through it, but they can call into whatever object
        /// is currently connected.
        /// </summary>
        public IBTDUT DUTInterface
        {
            get { return dutInterface; }
        }

        #region FFA Specific tests

        #region DIAG/BT HCI Sniffer tests

        /// <summary>
        /// The log code is parsed as hexadecimal into a UInt16 using NumberStyles.HexNumber, which
        /// accepts only bare hex digits. For example, "1366" becomes 0x1366 (4966). A "0x" prefix,
        /// non-hex text or a value above FFFF throws, and the catch returns false. Other DUT types
        /// than BTDUT_FFA throw a BTException, which the same catch turns into errorMessage.
        /// </summary>
        [QTMTest(Description = "This test enables BT DIAG log code")]
        [QTMParameter(ArgumentName = "logCode", DisplayHint = DisplayHints.NORMAL, Description = "DIAG log code in hex, example = 0x1366", DefaultValue = "1366", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_FFA_EnableHCIEventLogs(out string errorMessage, string logCode)
        {
            errorMessage = "";

            try
            {
                // The null check must come before the type check. "null is BTDUT_FFA" is false, so
                // without it an unconnected session would get the unsupported-target message
                // instead of the hint to run BTDUT_Connect.
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please check BTDUT_Connect() not previously run");
                    return false;
                }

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
        /// Same checks and the same bare-hex UInt16 parsing as BTDUT_FFA_EnableHCIEventLogs, but
        /// this calls DisableHCIEventLogs. The parameter is spelled logcode in lowercase, matching
        /// its QTMParameter ArgumentName.
        /// </summary>
        [QTMTest(Description = "This test disables BT DIAG log code")]
        [QTMParameter(ArgumentName = "logcode", DisplayHint = DisplayHints.NORMAL, Description = "DIAG log code in hex, example = 0x1366", DefaultValue = "1366", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_FFA_DisableHCIEventLogs(out string errorMessage, string logcode)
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
        /// Returns the event text that the FFA DUT holds for one hex log code. logCode follows the
        /// same bare-hex UInt16 rules as the enable test, so "0x1366" fails where "1366" works.
        /// </summary>
        [QTMTest(Description = "This test returns the received BT event DIAG logs")]
        [QTMParameter(ArgumentName = "logCode", DisplayHint = DisplayHints.NORMAL, Description = "DIAG log code in hex, example = 0x1366", DefaultValue = "1366", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "EventLog", DisplayHint = DisplayHints.NORMAL, Description = "BT event log", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_FFA_GetHCI_EventLogs(out string errorMessage, out string EventLog, string logCode)
        {
            errorMessage = "";
            // EventLog starts as an empty string. A null session, a wrong DUT type or a failed
            // parse therefore hand back "" rather than null.
            EventLog = new string(' ', 0);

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

                // The text is assigned only after the DUT call returns. An exception inside
                // BT_GetHCI_EventLog leaves EventLog at "".
                EventLog = ((BTDUT_FFA)dutInterface).BT_GetHCI_EventLog(UInt16.Parse(logCode, System.Globalization.NumberStyles.HexNumber));
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_GetHCI_EventLogs()");

                return false;
            }

            return true;
        }

        #endregion

        #endregion

        #region BT Config File Tests

        /// <summary>
        /// Redirects a file path into a per-DUT subfolder when the DUT_INDEX global variable holds
        /// a non-empty value. The result is the original directory, then "\DUT_&lt;index&gt;", then
        /// the original file name. With index "2", C:\cfg\bt.xml becomes C:\cfg\DUT_2\bt.xml. If
        /// the variable is missing or empty, the path comes back unchanged.
        /// </summary>
        private static string CheckDUTIndex(string gvName, string filenameToChange)
        {
            string dutIndexValue = "";
            bool found = GlobalVariable.GetGlobalVariable(gvName, out dutIndexValue);

            if (found && dutIndexValue.Length > 0)
            {
                // For a bare file name such as bt.xml, GetDirectoryName returns "". The redirected
                // path then becomes \DUT_2\bt.xml, which is rooted at the current drive rather
                // than the working folder.
                string originalFileDirectory = Path.GetDirectoryName(filenameToChange);
                StringBuilder sb = new StringBuilder(originalFileDirectory);
                string originalFilenameOnly = Path.GetFileName(filenameToChange);

                // A backslash is hard-coded as the separator instead of using Path.Combine, so the
                // result uses Windows-style paths whatever the input looked like.
                sb.Append("\\DUT_" + dutIndexValue.ToString() + "\\" + originalFilenameOnly);
                filenameToChange = sb.ToString();
            }

            return filenameToChange;
        }

        /// <summary>
        /// Turns a six-field comma-separated hex address into bytes in reverse order: field i lands
        /// at index 5 - i. So "11,22,33,44,55,66" yields {0x66, 0x55, 0x44, 0x33, 0x22, 0x11}. A
        /// null input, a field count other than six, or a field that is not a one-byte hex value
        /// throws.
        /// </summary>
        private byte[] ParseBluetoothAddress(string btAddress)
        {
            if (btAddress == null)
            {
                throw new Exception("Failed to find Bluetooth address from the config file");
            }

            string[] btAddressStrings;
            byte[] btAddressBytes;
            int i;

            //Parse the BD Address '53,4B,49,54,54,45', example
            string strBTAddressIn = btAddress;
            btAddressStrings = strBTAddressIn.Split(',');

            // Exactly six fields are required. "11,22,33" is rejected, and so is a trailing comma
            // such as "11,22,33,44,55,66,", which splits into seven fields.
            if (btAddressStrings.Length != 6)
            {
                throw new Exception("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");
            }

            btAddressBytes = new byte[6];

            for (i = 0; i < 6; i++)
            {
                // HexNumber allows spaces around each field but no "0x" prefix. A field above FF
                // overflows the byte and throws.
                btAddressBytes[5 - i] = Byte.Parse(btAddressStrings[i], System.Globalization.NumberStyles.HexNumber);
            }

            return btAddressBytes;
        }

        private bool ConnectToUsbConnection(out string errorMessage, string connectionUSBInfo, string connectionIPAddress, string connectionTCPPort)
        {
            string connectionResourceID = "";
            connectionResourceID += "connectiondetails=" + connectionUSBInfo + ",IOtype=USB,ipaddress=" + connectionIPAddress + ",port=" + connectionTCPPort;

            return ConnectDutUsingDutType(PhoneTargetType.QLIB_TARGET_TYPE_X86_STANDALONE, DiagType.QLIB_DIAG_TYPE_STANDARD, connectionResourceID, false, out errorMessage);
        }

        /// <summary>
        /// For DIAG targets the resource ID is just the COM port text, such as "COM12". The
        /// caller's target type and DIAG type pass through unchanged.
        /// </summary>
        private bool ConnectToDiagConnection(out string errorMessage, string connectioncomPort, string connectionUseQPST, PhoneTargetType phoneargetType, DiagType diagType)
        {
            bool useQPST = false;
            // useQPST becomes true only for "yes" or "true" in any letter case. Any other text,
            // such as "1", "on" or the "No" default, leaves it false.
            if (connectionUseQPST.ToUpper() == "YES" || connectionUseQPST.ToUpper() == "TRUE")
            {
                useQPST = true;
            }

            string connectionResourceID = "";
            connectionResourceID += connectioncomPort;

            return ConnectDutUsingDutType(phoneargetType, diagType, connectionResourceID, useQPST, out errorMessage);
        }

        /// <summary>
        /// Serial resource string with keys in this order: connectiondetails, IOtype, port,
        /// ipaddress, HANDSHAKEMODE, sleepMode. IOtype carries the config's ConnectionType text as
        /// written, for example "Serial".
        /// </summary>
        private bool ConnectToSerialConnection(out string errorMessage, string connectionType, string connectioncomPort, string connectionTCPPort, string connectionSleepMode, string connectionIPAddress, string connectionHandshake, PhoneTargetType phoneargetType, DiagType diagType)
        {
            string connectionResourceID = "";
            // BTDUT_Connect passes the sleep mode with ",baudrate=<rate>" already appended. For
            // COM6 at 921600 with sleep mode 0, the string therefore ends in
            // ",HANDSHAKEMODE=RequestToSend,sleepMode=0,baudrate=921600".
            connectionResourceID += "connectiondetails=" + connectioncomPort + ",IOtype=" + connectionType + ",port=" + connectionTCPPort + ",ipaddress=" + connectionIPAddress + ",HANDSHAKEMODE=" + connectionHandshake + ",sleepMode=" + connectionSleepMode;

            return ConnectDutUsingDutType(phoneargetType, diagType, connectionResourceID, false, out errorMessage);
        }

        /// <summary>
        /// Looks up one optional config item and returns "" instead of failing when it is absent,
        /// writing a note about the miss to the Debug window. Every caller tests the result with
        /// string.IsNullOrEmpty to decide whether to apply its own fallback or throw.
        /// </summary>
        private string GetValueFromDUTConfigFile(Dictionary<string, string> optionalItems, string itemToGetFromConfigFile)
        {
            string returnValue = "";

            if (!optionalItems.TryGetValue(itemToGetFromConfigFile, out returnValue))
            {
                // The reset is needed because TryGetValue sets its out value to null on a miss.
                // Without it, callers that call ToUpper on the result would hit a null reference.
                returnValue = "";
                DebugMessage.Write("Debug", string.Format("Failed to get {0} from the config file", itemToGetFromConfigFile));
            }

            return returnValue;
        }

        #region BT confile file tests

        /// <summary>
        /// Records the name in BTConfigFile, applies the DUT_INDEX redirect, checks that the
        /// redirected file exists, and parses it into btConfigFileHandle for later connects.
        /// BTConfigFile keeps the name as given, before the redirect, so it can differ from the
        /// file actually parsed. A failed call leaves any earlier parsed handle in place.
        /// </summary>
        [QTMParameter(ArgumentName = "BTConfigFilename", DisplayHint = DisplayHints.FILE, Description = "Bluetooth config file name and location")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test sets the Bluetooth config file with DUT information")]
        public bool BTDUT_SetConfigFile(out string errorMessage, string BTConfigFilename)
        {
            // This runs before the try block, so BTConfigFile is updated even when the redirected
            // file turns out to be missing and the method returns false.
            BTConfigFile = BTConfigFilename;

            try
            {
                errorMessage = "";

                string gvName = "DUT_INDEX";
                string filenameToChange = BTConfigFilename;

                filenameToChange = CheckDUTIndex(gvName, filenameToChange);
                BTConfigFilename = filenameToChange;

                errorMessage = "";

                // The existence check uses the redirected path. A missing per-DUT copy is
                // therefore reported with its DUT_n folder in the message, even if the file exists
                // at the name as given.
                if (!File.Exists(BTConfigFilename))
                {
                    throw new BTException("BT Config File not found  @ location: " + BTConfigFilename);
                }

                // The handle is replaced only after the file is found and its constructor
                // succeeds. The debug line below shows the DUT class and interface library read
                // from that file.
                btConfigFileHandle = new BTConfigFileParsing(BTConfigFilename);

                DebugMessage.Write(debugWindowName, "\nClass name: " + btConfigFileHandle.DUTClassName +
                    "\nDLL name and location : " + btConfigFileHandle.DUTInterfaceDLL);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetBTConfigFile()");

                return false;
            }
        }

        /// <summary>
        /// Reads one item without touching the session state. It parses the file into a local
        /// variable that shadows the btConfigFileHandle field, and it applies no DUT_INDEX
        /// redirect. A missing item returns false with an empty errorMessage, and TryGetValue
        /// leaves ItemValue null. A missing file or a parse failure returns false with the
        /// exception text.
        /// </summary>
        [QTMParameter(ArgumentName = "ItemValue", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "Output Item value in config file")]
        [QTMParameter(ArgumentName = "ItemName", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, Description = "Item name in config file")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test gets item value from Bluetooth config file")]
        [QTMParameter(ArgumentName = "BTConfigFilename", DisplayHint = DisplayHints.FILE, Description = "Bluetooth config file name and location")]
        public bool BTDUT_GetValueFromConfigFile(out string errorMessage, string BTConfigFilename, string ItemName, out string ItemValue)
        {
            ItemValue = "";

            try
            {
                errorMessage = "";

                if (!File.Exists(BTConfigFilename))
                {
                    throw new BTException("BT Config File not found  @ location: " + BTConfigFilename);
                }

                BTConfigFileParsing btConfigFileHandle = new BTConfigFileParsing(BTConfigFilename);

                if (!btConfigFileHandle.DUTOptionalItems.TryGetValue(ItemName, out ItemValue))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_GetValueFromConfigFile()");

                return false;
            }
        }

        #endregion

        #region BT/FM chip ID test

        /// <summary>
        /// Forwards the chip ID only when the session is a BTDUT_FFA; JTAG and other DUT types
        /// throw and return false. The integer is not checked against the values in the parameter
        /// description and reaches the DUT object as given.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test sets the Bluetooth chip ID")]
        [QTMParameter(ArgumentName = "BluetoothChipID", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Chip ID = 0, for WCN2243 and WCN36xx , = 3002, for AR3002 chipset", DefaultValue = "0", IOType = ParameterIOType.Input)]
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

                if (!(dutInterface is BTDUT_FFA))
                {
                    throw new BTException("This test is only supported for MSM/MDM/APQ based targets");
                }

                dutInterface.SetBluetoothChipID(BluetoothChipID);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_FFA_SetBluetoothChipID()");

                return false;
            }

            return true;
        }

        #endregion

        #region Serial port handshake mode

        /// <summary>
        /// Only stores the mode in HandshakeOptions; nothing is sent to the DUT and no connection
        /// is reopened. The description asks for this to be set before connecting.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "HandshakeMode", DisplayHint = DisplayHints.ENUM_LIST, Description = "SERIAL port handshake mode, this option must be set before connection", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test sets the serial port handshake mode")]
        public bool BTDUT_SerailPortHandshakeMode(out string errorMessage, System.IO.Ports.Handshake HandshakeMode)
        {
            errorMessage = "";

            try
            {
                HandshakeOptions = HandshakeMode;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SerailPortHandshakeMode()");

                return false;
            }

            return true;
        }

        #endregion

        #region FFA Specific Tests
        /// <summary>
        /// Passes the flag straight through: true disables legacy logging and false enables it.
        /// Unlike the FFA-only tests above, this works for any connected DUT type, since there is
        /// no type check.
        /// </summary>
        [QTMParameter(ArgumentName = "disableLegacyLogMode", DisplayHint = DisplayHints.CHECK | DisplayHints.ENUM_LIST, Description = "Disable = true,Enable = false", DefaultValue = "False", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test disables legacy log mode")]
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
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_FFA_EnableLegacyLogMode()");

                return false;
            }

            return true;
        }
        #endregion

        #region BT connection
        /// <summary>
        /// Reads ConnectionType from the parsed config and dispatches on it, case-insensitively.
        /// JTAG creates a BTDUT_JTAG and connects with that object's own settings. SERIAL, DIAG and
        /// USB gather further keys, fall back to defaults for optional ones, and connect a new
        /// BTDUT_FFA through ConnectDutUsingDutType. SWVersion is filled only on the JTAG path; the
        /// other paths return it empty.
        /// </summary>
        [QTMTest(Description = "This test makes connection to device under test. Get the SW version from the device and does HCI reset after connection. HCI reset is optional", ErrorCode = "0")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "SWVersion", DisplayHint = DisplayHints.NORMAL, Description = "SW version", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_Connect(out string errorMessage, out string SWVersion)
        {
            errorMessage = "";
            SWVersion = "";

            try
            {
                if (btConfigFileHandle == null)
                {
                    throw new BTException("BT Config File handler is null, Please run BTDUT_SetConfigFile first");
                }

                #region Connection Analysis
                // Each local below starts with a placeholder value. Every one that a branch uses
                // is overwritten by a config lookup, or by that lookup's fallback, before it is
                // used.
                Dictionary<string, string> optionalItems = btConfigFileHandle.DUTOptionalItems;
                string connectionType = "";
                string targetType = "X86_SERIAL_USB";
                string connectioncomPort = "";
                string connectionBaudRate = "115200";
                string connectionSleepMode = "0";
                string connectionIPAddress = "127.0.0.1";
                string connectionTCPPort = "2390";
                string connectionUseQPST = "No";
                string diagType = "QLIB_DIAG_TYPE_STANDARD";
                string connectionHandshake = "RequestToSend";
                string connectionUSBInfo = "\\.\\ATH0";

                // Set default values
                PhoneTargetType phoneargetType = PhoneTargetType.QLIB_TARGET_TYPE_X86_STANDALONE;
                DiagType diagTypeOptions = DiagType.QLIB_DIAG_TYPE_STANDARD;

                // Any existing session is closed first, and its errors are ignored so that a stale
                // or already-closed link cannot block the new connection. If a later check throws,
                // dutInterface still points at that closed object, so the null checks in other
                // tests pass.
                if (dutInterface != null)
                {
                    try
                    {
                        dutInterface.Disconnect();
                    }
                    catch (Exception) { }
                }

                // ConnectionType is read before any branching. A missing or empty value throws
                // after the old session has already been closed.
                connectionType = GetValueFromDUTConfigFile(optionalItems, "ConnectionType");

                if (string.IsNullOrEmpty(connectionType))
                {
                    throw new BTException("Failed to find connectionType information in the config file");
                }

                // The JTAG branch returns before any TCP, IP or COM keys are read, so a JTAG
                // config needs only ConnectionType.
                if (connectionType.ToUpper() == "JTAG")
                {
                    //use default connection info for IBT
                    dutInterface = new BTDUT_JTAG();
                    return dutInterface.Connect(out SWVersion);
                }
                else
                {
                    // TCPPort and IPAddress are read for every non-JTAG type and fall back to 2390
                    // and 127.0.0.1. The SERIAL and USB resource strings use them; the DIAG string
                    // does not.
                    connectionTCPPort = GetValueFromDUTConfigFile(optionalItems, "TCPPort");

                    if (string.IsNullOrEmpty(connectionTCPPort))
                    {
                        connectionTCPPort = "2390";
                        DebugMessage.Write("Debug", "Failed to find TCPPort information in the config file, setting it to 2390");
                    }

                    connectionIPAddress = GetValueFromDUTConfigFile(optionalItems, "IPAddress");

                    if (string.IsNullOrEmpty(connectionIPAddress))
                    {
                        connectionIPAddress = "127.0.0.1";
                        DebugMessage.Write("Debug", "Failed to find IPAddress information in the config file, setting it to 127.0.0.1");
                    }

                    // comPort is mandatory for SERIAL, DIAG and USB alike. The USB string is built
                    // from USBConnectionInfo instead, but a USB config without comPort still
                    // throws here.
                    connectioncomPort = GetValueFromDUTConfigFile(optionalItems, "comPort");

                    if (string.IsNullOrEmpty(connectioncomPort))
                    {
                        throw new BTException("Failed to find comPort information in the config file");
                    }

                    if (connectionType.ToUpper() == "SERIAL")
                    {
                        // The baud rate text is not validated; it is spliced into the resource
                        // string as written, and the DUT layer decides whether it is acceptable.
                        connectionBaudRate = GetValueFromDUTConfigFile(optionalItems, "Baudrate");

                        if (string.IsNullOrEmpty(connectionBaudRate))
                        {
                            connectionBaudRate = "115200";
                            DebugMessage.Write("Debug", "Failed to find Baudrate information in the config file, setting it to 115200");
                        }

                        connectionSleepMode = GetValueFromDUTConfigFile(optionalItems, "SleepMode");

                        if (string.IsNullOrEmpty(connectionSleepMode))
                        {
                            connectionSleepMode = "0";
                            DebugMessage.Write("Debug", "Failed to find SleepMode information in the config file , setting it to 0");
                        }

                        connectionHandshake = GetValueFromDUTConfigFile(optionalItems, "Handshake");

                        if (string.IsNullOrEmpty(connectionHandshake))
                        {
                            connectionHandshake = "RequestToSend";
                            DebugMessage.Write("Debug", "Failed to find Handshake information in the config file, setting it to RequestToSend");
                        }
                        else
                        {
                            // "HARDWARE" in any letter case becomes RequestToSend. Any other
                            // non-empty value, such as "None", passes through as written and is
                            // later upper-cased with the rest of the resource ID.
                            if (connectionHandshake.ToUpper() == "HARDWARE")
                                connectionHandshake = "RequestToSend";

                        }

                        // The baud rate is appended to the sleep-mode argument because
                        // ConnectToSerialConnection has no baud parameter of its own.
                        // phoneargetType and diagTypeOptions still hold the x86 standalone and
                        // standard DIAG defaults here.
                        return ConnectToSerialConnection(out errorMessage, connectionType, connectioncomPort, connectionTCPPort, connectionSleepMode + ",baudrate=" + connectionBaudRate, connectionIPAddress, connectionHandshake, phoneargetType, diagTypeOptions);
                    }
                    else if (connectionType.ToUpper() == "DIAG")
                    {
                        // TargetType accepts exactly "APQ" or "MSM/MDM" in any letter case. A
                        // missing value, or any other text such as "MDM", falls back to the x86
                        // standalone type, with a debug note each time.
                        targetType = GetValueFromDUTConfigFile(optionalItems, "TargetType");

                        if (string.IsNullOrEmpty(targetType))
                        {
                            phoneargetType = PhoneTargetType.QLIB_TARGET_TYPE_X86_STANDALONE;
                            DebugMessage.Write("Debug", "Failed to find targetType information in the config file, setting it to X86_SERIAL_USB");
                        }

                        if (targetType.ToUpper() == "APQ")
                        {
                            phoneargetType = PhoneTargetType.QLIB_TARGET_TYPE_APQ;
                        }
                        else if (targetType.ToUpper() == "MSM/MDM")
                        {
                            phoneargetType = PhoneTargetType.QLIB_TARGET_TYPE_MSM_MDM;
                        }
                        else
                        {
                            phoneargetType = PhoneTargetType.QLIB_TARGET_TYPE_X86_STANDALONE;
                            DebugMessage.Write("Debug", "Failed to find targetType information in the config file, setting it to X86_SERIAL_USB");
                        }

                        // DiagType follows the same pattern: "DIAG_TYPE_STANDARD" or
                        // "DIAG_TYPE_LITE" in any letter case. Missing or other text gives the
                        // standard type.
                        diagType = GetValueFromDUTConfigFile(optionalItems, "DiagType");

                        if (string.IsNullOrEmpty(diagType))
                        {
                            diagTypeOptions = DiagType.QLIB_DIAG_TYPE_STANDARD;
                            DebugMessage.Write("Debug", "Failed to find diagTypeOptions in the config file, setting it to DIAG_TYPE_STANDARD");
                        }

                        if (diagType.ToUpper() == "DIAG_TYPE_STANDARD")
                        {
                            diagTypeOptions = DiagType.QLIB_DIAG_TYPE_STANDARD;
                        }
                        else if (diagType.ToUpper() == "DIAG_TYPE_LITE")
                        {
                            diagTypeOptions = DiagType.QLIB_DIAG_TYPE_LITE;
                        }
                        else
                        {
                            diagTypeOptions = DiagType.QLIB_DIAG_TYPE_STANDARD;
                            DebugMessage.Write("Debug", "Failed to find diagTypeOptions in the config file, setting it to DIAG_TYPE_STANDARD");
                        }

                        // A missing useQPST falls back to "No", which ConnectToDiagConnection
                        // turns into false.
                        connectionUseQPST = GetValueFromDUTConfigFile(optionalItems, "useQPST");

                        if (string.IsNullOrEmpty(connectionUseQPST))
                        {
                            connectionUseQPST = "No";
                            DebugMessage.Write("Debug", "Failed to find useQPST information in the config file, setting it to No");
                        }

                        // DIAG connects with the bare COM port as the resource ID, unless
                        // COMPORT_AT_START replaces it inside ConnectDutUsingDutType.
                        return ConnectToDiagConnection(out errorMessage, connectioncomPort, connectionUseQPST, phoneargetType, diagTypeOptions);
                    }
                    else if (connectionType.ToUpper() == "USB")
                    {
                        // USB takes its device path from USBConnectionInfo and ignores the baud,
                        // sleep and handshake keys. TCPPort and IPAddress read above go into the
                        // USB string.
                        connectionUSBInfo = GetValueFromDUTConfigFile(optionalItems, "USBConnectionInfo");
                        if (string.IsNullOrEmpty(connectionUSBInfo))
                        {
                            connectionUSBInfo = "\\\\.\\ATH0";
                            DebugMessage.Write("Debug", "Failed to find USBConnectionInfo information in the config file, setting it to \\\\.\\ATH0");
                        }

                        return ConnectToUsbConnection(out errorMessage, connectionUSBInfo, connectionIPAddress, connectionTCPPort);
                    }

                    // This is reached only when ConnectionType is none of JTAG, SERIAL, DIAG or
                    // USB. The message lists the three types that go through BTDUT_FFA.
                    throw new BTException("Failed to get valid Connection Type from the config file, valid connection types are 1. DIAG, 2. SERIAL, 3. USB");
                }

                #endregion
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_Connect()");

                return false;
            }
        }

        /// <summary>
        /// Creates a fresh BTDUT_FFA in dutInterface and connects it with the given target type,
        /// DIAG type and useQPST flag, plus the class's transport library name. A non-empty
        /// COMPORT_AT_START global variable replaces the whole resource ID, including serial or USB
        /// strings built by the helpers above. This is also a public test, so hosts can connect
        /// without a config file.
        /// </summary>
        [QTMParameter(ArgumentName = "TargetType", DefaultValue = "QLIB_TARGET_TYPE_MSM_MDM", Description = "Target type.\r\nQLIB_TARGET_TYPE_MSM_MDM for MSM/MDM based targets. \r\nQLIB_TARGET_TYPE_APQ for APQ based devices. \r\nQLIB_TARGET_TYPE_X86_STANDALONE for Standalone/SoC based devices", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMTest(Description = "This test is used to connect targets (via UDT or QPST) for MTP/APQ or x86 standalone targets.")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "resourceID", DefaultValue = "AUTO", Description = "This field configures the unique target resource ID for different DUTs. \r\n- For MSM/MDM and APQ based devices, it can be AUTO or exact comport of the device. AUTO mode will pick up first device in QPST list\r\n- For Standalone devices, its resourceID is formed by several parameters.\r\n  --Sample: iotype=serial,connectiondetails=com6,port=2390,ipaddress=127.0.0.1,baudrate=115200,sleepMode=0\r\n  --iotype: serial or usb\r\n  --connectiondetails: COMx for iotype=serial or \\\\.\\ATHx for iotype=usb\r\n  --port: TCP IP port of the PC or remote PC (if applicable)\r\n  --ipaddress: TCP IP address of the local PC, ipaddress. If DUT is connected to the same PC one can either ignore this or set it 127.0.0.1\r\n  --baudrate: baudrate options are : 115200, 57600, 38400, 19200, 9600, 230400, 250000, 460800, 500000, 720000, 921600, 1000000, 125000, 2000000, 3000000, 4000000, 1600000, 3200000, 3500000 \r\n  --sleepMode: 0 = None, 1 = In Band, Normal, 2 = In band, always awake")]
        [QTMParameter(ArgumentName = "useQPST", DefaultValue = "False", Description = "Use QPST or QPHONEMS mode")]
        [QTMParameter(ArgumentName = "DIAGType", DefaultValue = "QLIB_DIAG_TYPE_STANDARD", Description = "DIAG type. \r\nQLIB_DIAG_TYPE_STANDARD for MSM/MDM and standalone/SoC based devices. \r\nQLIB_DIAG_TYPE_LITE for APQ and QDL based devices.", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.ENUM_LIST)]
        public bool ConnectDutUsingDutType(PhoneTargetType TargetType, DiagType DIAGType, string resourceID, bool useQPST, out string errorMessage)
        {
            errorMessage = "";

            try
            {
                // dutInterface is replaced before the connection attempt. After a failed attempt
                // it refers to this new, unconnected object rather than to null or the previous
                // session.
                dutInterface = new BTDUT_FFA();

                const string COM_PORT_GLOBALVAR = "COMPORT_AT_START";
                string comPortGlobalVar = "";

                bool found = GlobalVariable.GetGlobalVariable(COM_PORT_GLOBALVAR, out comPortGlobalVar);

                // The variable must be both found and non-empty; an existing but empty variable
                // leaves the caller's resource ID in place.
                if (found && comPortGlobalVar.Length > 0)
                {
                    resourceID = comPortGlobalVar;
                }

                // The whole resource ID is upper-cased, keys included.
                // "connectiondetails=com6,IOtype=Serial" reaches the DUT layer as
                // "CONNECTIONDETAILS=COM6,IOTYPE=SERIAL", and "com6" and "COM6" are treated the
                // same.
                return ((BTDUT_FFA)dutInterface).ConnectDutUsingDutType(TargetType, resourceID.ToUpper(), useQPST, userDefinedTransportDll, DIAGType);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "ConnectDutUsingDutType()");

                return false;
            }
        }

        #endregion

        #region HCI Test Commands

        /// <summary>
        /// Closes the session through dutInterface but does not clear the field. Later tests
        /// therefore see a non-null, disconnected object, not the null-session message.
        /// </summary>
        [QTMTest(Description = "This test disconnects the DUT and releases all the resources")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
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
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_Disconnect()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Delegates to HCIReset on whichever DUT type is connected; only the null check is done
        /// here.
        /// </summary>
        [QTMTest(Description = "This test sends an HCI Reset command to the DUT and waits for the corresponding command complete response.")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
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
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_HCIReset()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Delegates to EnableBluetoothTestMode on whichever DUT type is connected. There is no
        /// type check, unlike the FFA-only tests.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test enabled BT DUT mode. It sends command to Enable DUT mode, enable scans and set connection event filters.")]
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
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_EnableBT_DUTMode()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Passes the delay to the current DUT object, so it has to run after a connect. The
        /// connect methods build a new DUT object and do not copy this value onto it. There is no
        /// null check, so an unconnected session fails through the caught NullReferenceException
        /// and its message.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "delay_ms", DisplayHint = DisplayHints.NORMAL, Description = "Delay after BT TX Start Burst command is issued", DefaultValue = "1000", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test configures delay after TX ON for non-signaling tests")]
        public bool BTDUT_SetDelayAfterTxON(int delay_ms, out string errorMessage)
        {
            errorMessage = "";

            try
            {
                dutInterface.SetDelayAfterTxON(delay_ms);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetDelayAfterTxON()");

                return false;
            }
        }

        /// <summary>
        /// Same pattern as BTDUT_SetDelayAfterTxON: the value goes to the current DUT object, has
        /// to be set again after each reconnect, and a null session fails through the caught
        /// exception.
        /// </summary>
        [QTMParameter(ArgumentName = "delay_ms", DisplayHint = DisplayHints.NORMAL, Description = "Delay after HCI reset is issued", DefaultValue = "1000", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test configures delay after HCI reset")]
        public bool BTDUT_SetDelayAfterHCIReset(int delay_ms, out string errorMessage)
        {
            errorMessage = "";

            try
            {
                dutInterface.SetDelayAfterHCIReset(delay_ms);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SetDelayAfterHCIReset()");

                return false;
            }
        }

        /// <summary>
        /// Splits on commas and parses each field as one hex byte, keeping input order:
        /// "01,03,0C,00" sends {0x01, 0x03, 0x0C, 0x00}. HexNumber allows spaces around fields, so
        /// "01, 03" also works. An empty string yields one empty field that fails to parse, and a
        /// field above FF overflows. The null check sits outside the try and returns before any
        /// parsing.
        /// </summary>
        [QTMParameter(ArgumentName = "HCICommand", DisplayHint = DisplayHints.NORMAL, Description = "Comma separated HCI command, example for HCI Reset = 01,03,0C,00", DefaultValue = "01,03,0C,00", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test sends an HCI command to DUT as raw bytes")]
        public bool BTDUT_Send_HCI_Command(string HCICommand, out string errorMessage)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                return false;
            }

            try
            {
                string[] stringArray;
                byte[] byteArray;
                int i = 0;

                string hciCommandString = HCICommand;
                stringArray = hciCommandString.Split(',');
                byteArray = new byte[stringArray.Length];

                for (i = 0; i < stringArray.Length; i++)
                {
                    byteArray[i] = Byte.Parse(stringArray[i], System.Globalization.NumberStyles.HexNumber);
                }

                dutInterface.SendHCICommands(byteArray);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_Send_HCI_Command()");

                return false;
            }

            return true;
        }

        #endregion

        #region Non-Signaling RF Tests

        /// <summary>
        /// RSSIdBm starts at -999 so a failed query returns a marker value. The error label is the
        /// running test's name from QTMInfo. Channel and sample count pass through unchecked, and
        /// there is no null check, so an unconnected session fails through the caught exception.
        /// </summary>
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Rx Channel 0-78", UnitOfMeasure = "", DefaultValue = "39", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "NumberOfSamplesForRSSI", DisplayHint = DisplayHints.NORMAL, Description = "NumberOfSamplesForRSSI 0-255", UnitOfMeasure = "", DefaultValue = "255", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RSSIdBm", DisplayHint = DisplayHints.NORMAL, Description = "RSSI value in dBm", UnitOfMeasure = "dBm", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test gets RSSI value in dBm")]
        public bool GetRSSI(out string errorMessage, int RxChannel, int NumberOfSamplesForRSSI, out double RSSIdBm)
        {
            errorMessage = "";
            RSSIdBm = -999;

            try
            {
                RSSIdBm = dutInterface.GetRSSI(RxChannel, NumberOfSamplesForRSSI);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);

                return false;
            }
        }

        #endregion

        #region NVM Preq/Loading

        /// <summary>
        /// Checks that the NVM file exists before handing its path and the skip flag to the DUT. A
        /// missing file returns false without contacting the DUT. The null check runs before the
        /// try, so it returns before the file check.
        /// </summary>
        [QTMParameter(ArgumentName = "skipResponseChecks", DisplayHint = DisplayHints.CHECK, Description = "Skip response checks", DefaultValue = "No", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "NVMFilename", DisplayHint = DisplayHints.FILE, Description = "Location of NVM file name", DefaultValue = "", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMTest(Description = "This test loads an NVM file to DUT")]
        public bool BTDUT_LoadNVMFile(string NVMFilename, bool skipResponseChecks, out string errorMessage)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                return false;
            }

            try
            {
                if (!(File.Exists(NVMFilename)))
                {
                    throw new BTException("Failed to find NVM file at specified location");
                }
                dutInterface.LoadNVMFile(NVMFilename, skipResponseChecks);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_LoadNVMFile()");

                return false;
            }

            return true;
        }

        #endregion

        #region Patch Firmware

        /// <summary>
        /// Hands the patch path and skip flag to the DUT as given. Any file or response error comes
        /// back from the DUT call and is caught below.
        /// </summary>
        [QTMParameter(ArgumentName = "skipResponseChecks", DisplayHint = DisplayHints.CHECK, Description = "Skip response checks", DefaultValue = "No", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "FirmwarePatchFilename", DisplayHint = DisplayHints.FILE, Description = "Location of firmware patch file", DefaultValue = "", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMTest(Description = "This test loads a patch file to DUT")]
        public bool BTDUT_PatchFirmware(string FirmwarePatchFilename, bool skipResponseChecks, out string errorMessage)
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

        #endregion

        #region Peek/Poke

        /// <summary>
        /// Drops a leading 0x from Address and Data, then requires each to be 1 to 8 hex digits
        /// before passing the strings on unchanged. "0x000123AC" becomes "000123AC" and passes.
        /// "123G" fails the hex check. "0x" alone keeps its prefix and also fails the hex check.
        /// The order of the checks only decides which message appears.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [RALNOZA.CTE.BT.QSPRTestInternal]
        [QTMParameter(ArgumentName = "Address", DisplayHint = DisplayHints.NORMAL, Description = "4 byte address in hex example: 000123ac", DefaultValue = "000123ac", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "Data", DisplayHint = DisplayHints.NORMAL, Description = "4 byte data in hex example: 11223344", DefaultValue = "11223344", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PokeType", DisplayHint = DisplayHints.ENUM_LIST, Description = "poke type options = Poke8, Poke16 and Poke32", DefaultValue = "Poke32", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMTest(Description = "This test pokes a memory address using EDL command")]
        public bool BTDUT_Poke(string Address, string Data, PokeOptions PokeType, out string errorMessage)
        {
            errorMessage = "";

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }

                // Both values are normalised before any check, so the 8-digit limit applies to the
                // digits alone: "0x11223344" has 10 characters but passes as "11223344".
                Address = ConfirmStart_0X(Address);
                Data = ConfirmStart_0X(Data);

                if (!ConfirmHex(Address))
                {
                    throw new BTException("Address contains invalid hex characters");
                }

                if (Address.Length > 8)
                {
                    throw new BTException("Invalid length of Address field");
                }

                if (Data.Length > 8)
                {
                    throw new BTException("Invalid length of Data field");
                }

                if (!ConfirmHex(Data))
                {
                    throw new BTException("Data contains invalid hex characters");
                }

                dutInterface.Poke(Address, Data, (PokeOptions)PokeType);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_Poke()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only for a non-empty string made up entirely of hex digits in either case.
        /// The + quantifier makes "" fail, and the anchors reject embedded spaces, signs or a
        /// leftover "0x".
        /// </summary>
        private bool ConfirmHex(string hexString)
        {
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("^[0-9A-F]+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return r.IsMatch(hexString);
        }

        /// <summary>
        /// Strips a leading "0x" or "0X" only when something follows it. "0x1F" gives "1F", while
        /// "0x" and shorter strings come back unchanged. A null argument throws on Length.
        /// </summary>
        private string ConfirmStart_0X(string hexString)
        {
            if (hexString.Length > 2 && hexString.Substring(0, 2).ToUpper() == "0X")
            {
                hexString = hexString.Substring(2, hexString.Length - 2);
            }

            return hexString;
        }

        /// <summary>
        /// Uses the same address rules as BTDUT_Poke: an optional 0x, then 1 to 8 hex digits,
        /// checked here for length before content. Both outputs start as "" and 0, so a rejected
        /// address or a DUT failure returns those defaults. On success both are filled by the
        /// single Peek call.
        /// </summary>
        [QTMParameter(ArgumentName = "Address", DisplayHint = DisplayHints.NORMAL, Description = "4 byte address in hex example: 000123ac", DefaultValue = "000123ac", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PeekType", DisplayHint = DisplayHints.ENUM_LIST, Description = "peek type options = Peek8, Peek16 and Peek32", DefaultValue = "Peek32", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PeekValueHex", DisplayHint = DisplayHints.NORMAL, Description = "Peek value in hex", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PeekValue", DisplayHint = DisplayHints.NORMAL, Description = "Peek value in decimal", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA")]
        [QTMTest(Description = "This test peeks a memory address using EDL command")]
        [RALNOZA.CTE.BT.QSPRTestInternal]
        public bool BTDUT_Peek(string Address, PeekOptions PeekType, out string PeekValueHex, out int PeekValue, out string errorMessage)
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
                {
                    throw new BTException("Invalid length of Address field");
                }

                if (!ConfirmHex(Address))
                {
                    throw new BTException("Address contains invalid hex characters");
                }

                dutInterface.Peek(Address, out PeekValueHex, (PeekOptions)PeekType, out PeekValue);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_Peek");

                return false;
            }

            return true;
        }

        #endregion

        #region SSBI POKE/PEEK

        /// <summary>
        /// Narrower limits than Poke: Address may have up to 4 hex digits and Data up to 2, each
        /// counted after dropping a 0x prefix. Data "0x00C0" is rejected on length because "00C0"
        /// has 4 digits, even though its value fits in a byte.
        /// </summary>
        [QTMParameter(ArgumentName = "Data", DisplayHint = DisplayHints.NORMAL, Description = "1 byte data in hex example: C0", DefaultValue = "C0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "Address", DisplayHint = DisplayHints.NORMAL, Description = "2 byte address in hex example: 0000", DefaultValue = "0000", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "SSBI Write")]
        [RALNOZA.CTE.BT.QSPRTestInternal]
        public bool BTDUT_SSBI_Write(string Address, string Data, out string errorMessage)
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
                {
                    throw new BTException("Address contains invalid hex characters");
                }

                if (Address.Length > 4)
                {
                    throw new BTException("Invalid length of Address field");
                }

                if (Data.Length > 2)
                {
                    throw new BTException("Invalid length of Data field");
                }

                if (!ConfirmHex(Data))
                {
                    throw new BTException("Data contains invalid hex characters");
                }

                dutInterface.SSBI_Write(Address, Data);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SSBI_Write()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the SSBI_Write address rule of up to 4 hex digits after an optional 0x. Outputs
        /// default to "" and 0, as in BTDUT_Peek, when the address is rejected or the read fails.
        /// </summary>
        [QTMParameter(ArgumentName = "Address", DisplayHint = DisplayHints.NORMAL, Description = "2 byte address in hex example: 0000", DefaultValue = "0000", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PeekValueHex", DisplayHint = DisplayHints.NORMAL, Description = "Peek value in hex", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PeekValue", DisplayHint = DisplayHints.NORMAL, Description = "Peek value in decimal", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA")]
        [QTMTest(Description = "SSBI Read")]
        [RALNOZA.CTE.BT.QSPRTestInternal]
        public bool BTDUT_SSBI_Read(string Address, out string PeekValueHex, out int PeekValue, out string errorMessage)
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
                {
                    throw new BTException("Invalid length of Address field");
                }

                if (!ConfirmHex(Address))
                {
                    throw new BTException("Address contains invalid hex characters");
                }

                dutInterface.SSBI_Read(Address, out PeekValueHex, out PeekValue);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SSBI_Read");

                return false;
            }

            return true;
        }

        #endregion

        #region Max HCI Event Command time out

        /// <summary>
        /// Works only when dutInterface is a BTDUT_SoC; any other DUT type throws and returns
        /// false. The timeout, in milliseconds per the parameter, is assigned to the property as
        /// given, so zero or negative values are not screened here.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "maxHCICommandEventTimeout", DisplayHint = DisplayHints.NORMAL, Description = "max HCI command event timeout,default value = 5000ms", DefaultValue = "5000", UnitOfMeasure = "ms", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test sets max HCI command event timeout")]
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
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SetMaxHCICommandEventTimeout()");

                return false;
            }

            return true;
        }

        #endregion

        #region Pin connectivity test

        /// <summary>
        /// Keeps the pin test's outcome apart from the method's result. A throw from
        /// PIN_CONNECTIVITY_TEST is swallowed and reported as Status 0, with a true return and an
        /// empty errorMessage. Status 1 means the call returned without throwing. A null
        /// dutInterface returns false.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "InterfaceID", DisplayHint = DisplayHints.ENUM_LIST, Description = "Interface ID options", DefaultValue = "HCI_UART_PINS", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "Status", DisplayHint = DisplayHints.NORMAL, Description = "Status, 1 = PASS, 0 = FAIL", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA")]
        [QTMTest(Description = "PIN Connectivity test")]
        public bool BTDUT_PIN_CONNECTIVITY_TEST(PINConnectivityInterfaceID InterfaceID, out int Status, out string errorMessage)
        {
            errorMessage = "";
            Status = 0;

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }

                try
                {
                    dutInterface.PIN_CONNECTIVITY_TEST(InterfaceID);
                    Status = 1;
                }
                catch (Exception)
                {
                    Status = 0;
                }
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PIN_CONNECTIVITY_TEST");

                return false;
            }

            return true;
        }

        /// <summary>
        /// A throw from BT_SELECT_INTERFACE returns false directly from the inner catch.
        /// errorMessage stays empty and nothing is printed, unlike the null-session path.
        /// InterfaceID is passed through as a byte without checks.
        /// </summary>
        [QTMParameter(ArgumentName = "InterfaceID", DisplayHint = DisplayHints.NORMAL, Description = "Interface ID options, 0 = ALL, 1 = 1st interface, 2= 2nd interface and so on", DefaultValue = "1", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test selects the interface to use on DUT side")]
        public bool BTDUT_SELECT_INTERFACE(byte InterfaceID, out string errorMessage)
        {
            errorMessage = "";

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }

                try
                {
                    dutInterface.BT_SELECT_INTERFACE(InterfaceID);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SELECT_INTERFACE");

                return false;
            }

            return true;
        }

        #endregion

        #region BT LE RF Test Commands

        /// <summary>
        /// The channel is forwarded without checking the even-only 0 to 78 range in its
        /// description. The DUT layer receives whatever integer arrives.
        /// </summary>
        [QTMTest(Description = "This test configures the device under test in LE receiver mode")]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Rx Channel (Range - 0-78, even only)", DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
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

        /// <summary>
        /// Reads the LE received-packet count and, when PacketSent is non-zero, derives PER as
        /// (sent - received) / sent * 100. With 1000 sent and 950 received, PER is 50 / 1000 * 100
        /// = 5.0. PacketSent 0 leaves PER at 0. Nothing is clamped, so a received count above
        /// PacketSent gives a negative PER.
        /// </summary>
        [QTMParameter(ArgumentName = "NumOfPackets", DisplayHint = DisplayHints.NORMAL, Description = "Number of LE received packets", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PER", DisplayHint = DisplayHints.NORMAL, Description = "PER in percent", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "PacketSent", DisplayHint = DisplayHints.NORMAL, Description = "Packets sents, if field is 0 or empty PER will not be calcualted", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test queries the device for number of LE packets received")]
        public bool BTDUT_LE_Test_End(int PacketSent, out string errorMessage, out UInt16 NumOfPackets, out double PER)
        {
            errorMessage = "";
            PER = 0;
            NumOfPackets = 0;

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Was BTDUT_Connect() not previously run");
                return false;
            }

            try
            {
                dutInterface.BT_LE_Test_End(out NumOfPackets);

                if (PacketSent != 0)
                {
                    // The subtraction of the UInt16 count from the int PacketSent is done in int
                    // before the double casts. 1000 - 1200 is therefore -200, not a wrapped
                    // unsigned value.
                    PER = ((double)(PacketSent - NumOfPackets) / (double)PacketSent) * 100;
                }
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_LE_Test_End()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Chooses the DUT command by PHY. LE_1M_PHY uses the plain LE TX command; any other PHY
        /// uses the enhanced command, which also receives phyType. The choice is held in the
        /// inherited phyType field during the call.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test configures the device under test in LE transmit mode")]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Tx Channel (Range - 0-78, even only)", DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PayloadLength", DisplayHint = DisplayHints.NORMAL, Description = "Payload length", DefaultValue = "37", IOType = ParameterIOType.Input, UnitOfMeasure = "Byte(s)")]
        [QTMParameter(ArgumentName = "TransmitPattern", DisplayHint = DisplayHints.NORMAL, Description = "TransmitPattern", DefaultValue = "PN_9", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PHY_MOD_Params", DisplayHint = DisplayHints.NORMAL, Description = "PHY specific parameters", DefaultValue = "", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PHY", ParentName = "PHY_MOD_Params", DisplayHint = DisplayHints.ENUM_LIST, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY")]
        public bool BTDUT_LE_TX_Command(out string errorMessage, int TxChannel, byte PayloadLength, BT_LE_TransmittPatternPayload TransmitPattern, string PHY_MOD_Params, LePhyTypeEnum PHY)
        {
            errorMessage = "";
            this.phyType = PHY;

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                return false;
            }

            try
            {

                // The branch reads the field, not the parameter, so both hold the same value only
                // because of the assignment just above.
                if (phyType == LePhyTypeEnum.LE_1M_PHY)
                {
                    dutInterface.BT_LE_TX_Command(TxChannel, PayloadLength, TransmitPattern);
                }
                else
                {
                    dutInterface.BT_LE_ENHANCED_TX_Command(TxChannel, PayloadLength, TransmitPattern, phyType);
                }
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_LE_TX_Command()");
                return false;
            }
            finally
            {
                // Runs on success and on a caught failure alike. Code that reads phyType after the
                // try block finishes sees the LE_1M_PHY default.
                phyType = LePhyTypeEnum.LE_1M_PHY;
            }

            return true;
        }

        /// <summary>
        /// All five arguments go to the QCA402x continuous-transmit command unchanged. Channel,
        /// power and pattern values are not range-checked here.
        /// </summary>
        [QTMTest(Description = "This test enabled LE Tx continuous mode on DUT")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Tx Channel (0-78),even only", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PowerLevel", DisplayHint = DisplayHints.NORMAL, Description = "Power Level (0-15)", DefaultValue = "9", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TransmitType", DisplayHint = DisplayHints.ENUM_LIST, Description = "CW or BLE Transmit type", DefaultValue = "CW", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PatternLength", DisplayHint = DisplayHints.NORMAL, Description = "BLE Pattern length, one byte, not valid for carrier only mode", DefaultValue = "32", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BitPattern", DisplayHint = DisplayHints.NORMAL, Description = "BLE Bit Pattern, not valid for carrier only mode", DefaultValue = "11111111", IOType = ParameterIOType.Input)]
        public bool BTDUT_PROD_TEST_BT_LE_TX_Continuous_QCA402x(out string errorMessage, byte TxChannel, byte PowerLevel, BLE_TransmitType_QCA402x TransmitType, byte PatternLength, UInt32 BitPattern)
        {
            errorMessage = "";

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }

                dutInterface.BT_LE_PROD_TEST_TXCONT_QCA402x(TxChannel, PowerLevel, TransmitType, PatternLength, BitPattern);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_BT_LE_TX_Continuous_QCA402x()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Same shape as the QCA402x variant but calls BT_LE_TX_Continuous with the
        /// BLE_TransmitType enum. Channel and power ranges from the descriptions are not enforced
        /// here.
        /// </summary>
        [QTMParameter(ArgumentName = "PatternLength", DisplayHint = DisplayHints.NORMAL, Description = "BLE Pattern length, one byte, not valid for carrier only mode", DefaultValue = "32", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Tx Channel (0-78),even only", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PowerLevel", DisplayHint = DisplayHints.NORMAL, Description = "Power Level (0-11)", DefaultValue = "9", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TransmitType", DisplayHint = DisplayHints.ENUM_LIST, Description = "BLE Transmit type", DefaultValue = "LE_1M_PHY", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BitPattern", DisplayHint = DisplayHints.NORMAL, Description = "BLE Bit Pattern", DefaultValue = "11111111", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test enabled LE Tx continuous mode on DUT")]
        public bool BTDUT_PROD_TEST_BT_LE_TX_Continuous(out string errorMessage, byte TxChannel, byte PowerLevel, BLE_TransmitType TransmitType, byte PatternLength, UInt32 BitPattern)
        {
            errorMessage = "";

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }

                dutInterface.BT_LE_TX_Continuous(TxChannel, PowerLevel, TransmitType, PatternLength, BitPattern);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_BT_LE_TX_Continuous()");

                return false;
            }

            return true;
        }
        /// <summary>
        /// The cap value is sent without checking the 0 to 127 range. There is no null check, so an
        /// unconnected session fails through the caught exception.
        /// </summary>
        [QTMParameter(ArgumentName = "capValue", DisplayHint = DisplayHints.NORMAL, Description = "Cap Value for QCA402x Range (0-127)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This function configures QCA402x cap value for crystal calibraiton")]
        public bool BTDUT_Set_ConfigXtalFTrim(byte capValue, out string errorMessage)
        {
            errorMessage = "";

            try
            {
                dutInterface.Set_ConfigXtalFTrim(capValue);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_Set_ConfigXtalFTrim()");

                return false;
            }
        }

        /// <summary>
        /// Casts the payload and PHY enums to their byte values and forwards them with the hop
        /// byte, the 16-bit payload length and the power byte in one call to
        /// BT_HCI_VS_Prod_Test_LE_Tx_Burst. The hop value is passed as given, without checking the
        /// range in its description.
        /// </summary>
        [QTMParameter(ArgumentName = "PayloadLength", DisplayHint = DisplayHints.NORMAL, Description = "Payload length", DefaultValue = "37", IOType = ParameterIOType.Input, UnitOfMeasure = "Byte(s)")]
        [QTMParameter(ArgumentName = "Hop_Channels", DisplayHint = DisplayHints.NORMAL, Description = "Hop offset. Enter a value between 0x5 and 0x10 for hopping at 'value x 2 MHz', any other value for hopping at 1MHz over all 40 LE channels", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test transmits Bluetooth LE and QHS packets while bursting, without being in a connection with another device")]
        [QTMParameter(ArgumentName = "PayloadType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Payload Type", DefaultValue = "PN_9", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth LE packet type", DefaultValue = "LE_1M_PHY", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "Transmit_OUTPUT_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Transmit_Output_Power : 0x00 =Lowest power, 0xFF=Highest power(the max power level differes per chip)", DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_PROD_TEST_LE_TX_BURST(out string errorMessage, byte Hop_Channels, UInt16 PayloadLength, BT_LE_TransmittPatternPayload PayloadType, LePhyTypeEnum PacketType, byte Transmit_OUTPUT_POWER)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Please check BTDUT_Connect() or BTDUT_SetConfigFile() not previously run");
                return false;
            }

            try
            {
                dutInterface.BT_HCI_VS_Prod_Test_LE_Tx_Burst(Hop_Channels, PayloadLength, (byte)PayloadType, (byte)PacketType, Transmit_OUTPUT_POWER);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_StartTXBurst()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Converts the comma-separated address with ParseBluetoothAddress, which reverses the byte
        /// order, then starts the burst with the other arguments unchanged. A malformed address
        /// fails inside the try and is reported the same way as a DUT error.
        /// </summary>
        [QTMTest(Description = "This test starts Bluetooth transmission with various parameters")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Channel range (0-78))", DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth packet type", DefaultValue = "BT_DH5", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "TransmitPattern", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth transmit pattern", DefaultValue = "PSEUDO_RANDOM", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PowerLevel", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Power Level (WCN36x0/WCN2243 = 0-9, AR3002 = 0-7", DefaultValue = "9", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "BluetoothAddress", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C", DefaultValue = "BD,35,9C,BD,35,9C", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "EnableHopping", DisplayHint = DisplayHints.ENUM_LIST, Description = "All Tx non-signaling tests require hopping OFF, Enable hoppig is used for Out of Band emissions test", DefaultValue = "Off", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        public bool BTDUT_PROD_TEST_SUBCOMMAND_TEST_TX_BURST(out string errorMessage, int TxChannel, BlueTooth_PacketType PacketType, BlueTooth_TransmittPatternPayload TransmitPattern, byte PowerLevel, string BluetoothAddress, bool EnableHopping)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Please check BTDUT_Connect() or BTDUT_SetConfigFile() not previously run");
                return false;
            }

            try
            {
                byte[] btAddressArray = ParseBluetoothAddress(BluetoothAddress);

                dutInterface.StartTXBurst(TxChannel, PacketType, TransmitPattern, PowerLevel, btAddressArray, EnableHopping);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_StartTXBurst()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores PacketType in PacketTypeOptions first, so that a later
        /// BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_STATS can look up the packet length for BER. The
        /// field is updated even if this call then fails. The address goes through
        /// ParseBluetoothAddress, so its bytes are reversed before reaching StartRXBurst.
        /// </summary>
        [QTMTest(Description = "This test starts Bluetooth receiver with various parameters")]
        [QTMParameter(ArgumentName = "LTAddress", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth LT/AM Address", DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Channel range (0-78))", DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "BluetoothAddress", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C", DefaultValue = "BD,35,9C,BD,35,9C", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth packet type", DefaultValue = "BT_DH5", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        public bool BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_BURST(out string errorMessage, int RxChannel, string BluetoothAddress, BlueTooth_PacketType PacketType, byte LTAddress)
        {
            errorMessage = "";
            PacketTypeOptions = PacketType;
            byte[] btAddressArray = ParseBluetoothAddress(BluetoothAddress);

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                return false;
            }

            try
            {
                dutInterface.StartRXBurst(RxChannel, btAddressArray, PacketType, LTAddress);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "StartRXBurst()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the expected receive packet count on the DUT object. The int is passed as given,
        /// with no range check.
        /// </summary>
        [QTMParameter(ArgumentName = "NumOfPackets", DisplayHint = DisplayHints.NORMAL, Description = "number of packets to receive", DefaultValue = "100", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMTest(Description = "This test sets the number of packets to receive in RX test")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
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

        /// <summary>
        /// Sums five per-entry receive statistics into one total, averages RSSI over the five
        /// entries, logs the totals, and derives BER from total bit errors over total bits
        /// received. Outputs start at -999 or 0, so a failure returns those defaults. GetRxStats
        /// must supply at least five entries; fewer raise an index error that the catch reports.
        /// </summary>
        [QTMParameter(ArgumentName = "BER", DisplayHint = DisplayHints.NORMAL, Description = "BER %", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test queries the DUT for receiver statistics and computes BER %")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RSSI", DisplayHint = DisplayHints.NORMAL, Description = "RSSI", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "TotalPacketsReceived", DisplayHint = DisplayHints.NORMAL, Description = "TotalPacketsReceived", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "TotalBitErrorPacketsReceived", DisplayHint = DisplayHints.NORMAL, Description = "TotalBitErrorPacketsReceived", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "TotalGoodPacketsReceived", DisplayHint = DisplayHints.NORMAL, Description = "TotalGoodPacketsReceived", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_STATS(out string errorMessage, out double BER, out int RSSI, out uint TotalPacketsReceived, out uint TotalBitErrorPacketsReceived, out uint TotalGoodPacketsReceived)
        {
            errorMessage = "";
            BER = -999;
            RSSI = -999;
            TotalPacketsReceived = 0;
            TotalBitErrorPacketsReceived = 0;
            TotalGoodPacketsReceived = 0;
            // This array is an out argument, so GetRxStats has to assign its own array and this
            // initial one is discarded unread.
            BTRxStatsChannel[] btRxStats = new BTRxStatsChannel[5];

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                return false;
            }

            try
            {
                dutInterface.GetRxStats(out btRxStats);
                BTRxStatsChannel btRxStatsCumilitive = new BTRxStatsChannel();
                int rssi = 0;

                // Only entries 0 to 4 are summed; any further entries are ignored.
                // firstHalfBitErrors is summed but not logged below.
                for (int i = 0; i < 5; i++)
                {
                    btRxStatsCumilitive.packetReceived += btRxStats[i].packetReceived;
                    btRxStatsCumilitive.packetAccessError += btRxStats[i].packetAccessError;
                    btRxStatsCumilitive.crcError += btRxStats[i].crcError;
                    btRxStatsCumilitive.firstHalfBitErrors += btRxStats[i].firstHalfBitErrors;
                    btRxStatsCumilitive.hecError += btRxStats[i].hecError;
                    btRxStatsCumilitive.lastHalfBitErrors += btRxStats[i].lastHalfBitErrors;
                    btRxStatsCumilitive.totalPacketBitErrors += btRxStats[i].totalPacketBitErrors;
                    rssi += btRxStats[i].rssiReading;
                }

                // Integer division truncates toward zero: readings summing to -362 average to -72,
                // not -72.4 or -73.
                rssi = rssi / 5;
                btRxStatsCumilitive.rssiReading = rssi;

                DebugMessage.Write(logWindowName, string.Format("Total Packets Received : {0}", btRxStatsCumilitive.packetReceived));
                DebugMessage.Write(logWindowName, string.Format("Total Access Errors : {0}", btRxStatsCumilitive.packetAccessError));
                DebugMessage.Write(logWindowName, string.Format("Total CRC errors : {0}", btRxStatsCumilitive.crcError));
                DebugMessage.Write(logWindowName, string.Format("Total HEC errors : {0}", btRxStatsCumilitive.hecError));
                DebugMessage.Write(logWindowName, string.Format("Total Last Half Bit Errors : {0}", btRxStatsCumilitive.lastHalfBitErrors));
                DebugMessage.Write(logWindowName, string.Format("Total Packet Bit Errors : {0}", btRxStatsCumilitive.totalPacketBitErrors));
                DebugMessage.Write(logWindowName, string.Format("RSSI : {0}", btRxStatsCumilitive.rssiReading));

                // The packet length comes from the type stored by the last RX_BURST call, not from
                // a parameter here. RX_BURST therefore has to run earlier in the session, or the
                // enum default is used.
                ushort bitsPerPacket = BTTestSuiteCommon.GetPacketLength(PacketTypeOptions);

                // BER percent = bit errors / packets / (length * 8) * 100, where the length is
                // scaled by 8 from bytes to bits. For a length of 339, 27 bit errors over 100
                // packets give 27 / 100 / 2712 * 100 = 0.009956 after rounding to six places. With
                // zero packets, the double division gives NaN or infinity instead of throwing.
                BER = ((double)btRxStatsCumilitive.totalPacketBitErrors / (double)btRxStatsCumilitive.packetReceived / ((double)(bitsPerPacket) * (double)8)) * 100;
                BER = Math.Round(BER, 6);
                RSSI = rssi;
                TotalPacketsReceived = btRxStatsCumilitive.packetReceived;
                TotalBitErrorPacketsReceived = btRxStatsCumilitive.totalPacketBitErrors;
                // Good packets are total received minus access errors, computed in uint
                // arithmetic.
                TotalGoodPacketsReceived = TotalPacketsReceived - btRxStatsCumilitive.packetAccessError;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetRxStats()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Like RX_STATS, but the expected count and packet type come in as parameters, so it does
        /// not depend on an earlier RX_BURST call. RX_PACKETS counts packets received without
        /// access errors over five entries. PER compares that count with ExpectedPackets, and BER
        /// uses the length of the given PACKET_TYPE.
        /// </summary>
        [QTMParameter(ArgumentName = "RX_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of good packets received", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "ExpectedPackets", DisplayHint = DisplayHints.NORMAL, Description = "Total number of Packets which are sent", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test will calculate the PER and BER on basis of given expected packets.")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BIT_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "BER in percent", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "Packet Error Rate in percent", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "%", UpperLimit = "100", LowerLimit = "0")]
        public bool BTDUT_PROD_TEST_SUBCOMMAND_TEST_RX_STATS_WITH_EXPECTED_PACKETS(out string errorMessage, UInt32 ExpectedPackets, BlueTooth_PacketType PACKET_TYPE, out int RX_PACKETS, out double BIT_ERROR_RATE, out double PACKET_ERROR_RATE)
        {
            errorMessage = "";
            RX_PACKETS = 0;
            BIT_ERROR_RATE = -999;
            PACKET_ERROR_RATE = -999;
            BTRxStatsChannel[] btRxStats = new BTRxStatsChannel[5];

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                return false;
            }

            try
            {
                dutInterface.GetRxStats(out btRxStats);
                BTRxStatsChannel btRxStatsCumilitive = new BTRxStatsChannel();
                for (int i = 0; i < 5; i++)
                {
                    btRxStatsCumilitive.packetReceived += btRxStats[i].packetReceived;
                    btRxStatsCumilitive.totalPacketBitErrors += btRxStats[i].totalPacketBitErrors;
                    // For each entry, received minus access errors is computed in uint and then
                    // cast to int before being added to RX_PACKETS.
                    RX_PACKETS += (int)(btRxStats[i].packetReceived - btRxStats[i].packetAccessError) ;
                }

                DebugMessage.Write(logWindowName, string.Format("Total Packets Received : {0}", btRxStatsCumilitive.packetReceived));
                // ExpectedPackets is widened to long, so more good packets than expected give a
                // negative PER instead of a uint wrap. With 1000 expected and 990 good, PER = 10 /
                // 1000 * 100 = 1.0. ExpectedPackets 0 makes the double division return NaN or
                // negative infinity.
                PACKET_ERROR_RATE = ((double)((long)ExpectedPackets - RX_PACKETS) / (double)ExpectedPackets) * 100;

                ushort bitsPerPacket = BTTestSuiteCommon.GetPacketLength(PACKET_TYPE);
                // BER divides by all received packets, including those with access errors, while
                // PER counts only the good ones. The two rates therefore use different packet
                // totals.
                BIT_ERROR_RATE = ((double)btRxStatsCumilitive.totalPacketBitErrors / (double)btRxStatsCumilitive.packetReceived / ((double)(bitsPerPacket) * (double)8)) * 100;
                BIT_ERROR_RATE = Math.Round(BIT_ERROR_RATE, 6);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GetRxStats()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// PacketsWithCRCErrors starts at 999 and PacketsReceived at 0, so a failed call returns
        /// those values. On success both are copied straight from the BTRXPERStatsAR3002 filled by
        /// the DUT. No rate is computed here.
        /// </summary>
        [QTMTest(Description = "This test queries the DUT for receiver statistics and computes BER % for AR3002 DUT")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth packet type", DefaultValue = "BT_DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketsReceived", DisplayHint = DisplayHints.NORMAL, Description = "Total packets received", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PacketsWithCRCErrors", DisplayHint = DisplayHints.NORMAL, Description = "Total CRC packets received", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_PROD_TEST_HCI_GET_PER_AR3002(out string errorMessage, out uint PacketsReceived, out uint PacketsWithCRCErrors, BlueTooth_PacketTypeAR3002PER PacketType)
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

                BTRXPERStatsAR3002 btAr3002RxStats = new BTRXPERStatsAR3002();
                dutInterface.PROD_TEST_HCI_GET_PER_AR3002(out btAr3002RxStats, PacketType);
                PacketsReceived = btAr3002RxStats.packetReceived;
                PacketsWithCRCErrors = btAr3002RxStats.packetCRCErrors;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_HCI_GET_PER_AR3002()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Passes the channel and power bytes to the AR3002 continuous-transmit command, with no
        /// range checks here.
        /// </summary>
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Tx Channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test configures the AR3002 DUT to transmit continuous Tx")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PowerLevel", DisplayHint = DisplayHints.NORMAL, Description = "Power Level (0-7)", DefaultValue = "7", IOType = ParameterIOType.Input)]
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

        /// <summary>
        /// All five arguments go to PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY unchanged. The transmit type
        /// is passed as the enum, not cast.
        /// </summary>
        [QTMTest(Description = "This test configures the DUT to transmit continuous Tx")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Tx Channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PowerLevel", DisplayHint = DisplayHints.NORMAL, Description = "Power Level (0-11)", DefaultValue = "9", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TransmitType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Transmit type", DefaultValue = "BT_1_CARRIER", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PatternLength", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Pattern length, one byte, not valid for carrier only mode", DefaultValue = "32", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BitPattern", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Bit Pattern, not valid for carrier only mode", DefaultValue = "11111111", IOType = ParameterIOType.Input)]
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

        /// <summary>
        /// The technology enum is sent as its byte value. Channel and gain bytes pass through
        /// without the range checks suggested by their descriptions.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "SWGain", DisplayHint = DisplayHints.NORMAL, Description = "Receiver SW Gain (0-4)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test configures the DUT to receive continuously")]
        [QTMParameter(ArgumentName = "TechnologyType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Technology type", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Rx Channel (0-78 for BR/EDR and 0-39 for LE)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        public bool BTDUT_PROD_TEST_SUBCOMMAND_RX_CONTINUOUS(out string errorMessage, ModulationType TechnologyType, byte RxChannel, byte SWGain)
        {
            errorMessage = "";

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }
                dutInterface.PROD_TEST_SUBCOMMAND_RX_CONTINUOUS((byte)TechnologyType, RxChannel, SWGain);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_SUBCOMMAND_RX_CONTINUOUS()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the stop command through the current DUT object. There is no null check, so an
        /// unconnected session is reported through the caught exception.
        /// </summary>
        [QTMTest(Description = "This command stops the Tx/Rx started using PROD Tx/Rx burst command")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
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

        /// <summary>
        /// Starts list-mode Tx with a freshly allocated six-byte backoff array, so each call passes
        /// zeros. The caller cannot supply backoffs through this test.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "Averages", DisplayHint = DisplayHints.NORMAL, Description = "Number of averages", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TxMode", DisplayHint = DisplayHints.ENUM_LIST, Description = "Tx mode options enum", DefaultValue = "TxMode2_BR_EDR", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This command starts list mode Tx")]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Tx Channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        public bool BTDUT_PROD_TEST_ListMode_TX(out string errorMessage, byte TxChannel, int Averages, Bluetooth_ListMode_TxMode TxMode)
        {
            errorMessage = "";

            try
            {
                byte[] Backoffs = new byte[6];
                dutInterface.PROD_TEST_ListMode_TX(TxChannel, TxMode, Averages, Backoffs);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_ListMode_TX()");

                return false;
            }
        }

        /// <summary>
        /// Takes the BD and LT addresses from the non-signaling test box, which must implement
        /// IWCNTesterInterface_BT_ListMode; otherwise the cast throws and the method returns false.
        /// The addresses go to the DUT as the box reports them, without the reversal that
        /// ParseBluetoothAddress applies.
        /// </summary>
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Rx Channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This command starts list mode Rx")]
        [QTMParameter(ArgumentName = "NumberOfPacketsForEachMode", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets to expect in each mode in the list", DefaultValue = "1", IOType = ParameterIOType.Input)]
        public bool BTDUT_PROD_TEST_ListMode_RX(out string errorMessage, byte RxChannel, uint NumberOfPacketsForEachMode)
        {
            errorMessage = "";

            try
            {
                // Allocated only to give the variable a value; the out call that follows assigns
                // the result.
                ListModeRxBD_LTAddress btListModeRxBD_LTAddress = new ListModeRxBD_LTAddress();
                ((IWCNTesterInterface_BT_ListMode)BTTestBox_NonSignaling).GetListModeWaveformBD_LTAddress(out btListModeRxBD_LTAddress);
                dutInterface.PROD_TEST_ListMode_RX(RxChannel, NumberOfPacketsForEachMode, btListModeRxBD_LTAddress.BDAddress, btListModeRxBD_LTAddress.LTAddress);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_ListMode_RX()");

                return false;
            }
        }

        /// <summary>
        /// Fetches list-mode receive statistics into a local array and returns true without
        /// reporting any of them. A failing call still returns false with the exception text.
        /// </summary>
        public bool BTDUT_PROD_TEST_ListMode_RXStats(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                BTListModeRxStats[] btListModeRxStats = new BTListModeRxStats[5];
                dutInterface.PROD_TEST_ListMode_RxStats(out btListModeRxStats);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_ListMode_RXStats()");

                return false;
            }
        }

        /// <summary>
        /// Requires a BTDUT_FFA session. The cast throws for other DUT types, and a null
        /// dutInterface fails on the method call; both are caught and return false. The six bytes
        /// are written in the order the DUT returns them, upper-case and colon-separated.
        /// </summary>
        [QTMTest(Description = "This test reads BD Address")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "BDAddress", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Address", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_FTM_BT_GET_BD_ADDR(out string errorMessage, out string BDAddress)
        {
            errorMessage = "";
            BDAddress = "";

            try
            {
                byte[] data = ((BTDUT_FFA)dutInterface).FTM_BT_GET_BD_ADDR();

                // Anything other than exactly six bytes, including an empty array, is rejected
                // before formatting, so BDAddress stays "".
                if (data.Length != 6)
                {
                    throw new WCNCustomException("Incorrect length of Bluetooth Address");
                }

                for (int i = 0; i < data.Length; i++)
                {
                    // "X2" pads to two digits. For example, byte 0x05 prints as "05", so {
                    // 0x00, 0x05, ... } reads "00:05:...".
                    BDAddress = BDAddress + data[i].ToString("X2");
                    if (i != data.Length - 1)
                    {
                        BDAddress = BDAddress + ":";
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

        /// <summary>
        /// Parses six comma-separated hex bytes in the order typed, unlike ParseBluetoothAddress,
        /// which reverses them: "11,22,33,44,55,66" is sent as {0x11, 0x22, 0x33, 0x44, 0x55,
        /// 0x66}. Colons are not separators here, so "11:22:33:44:55:66" is one field and is
        /// rejected.
        /// </summary>
        [QTMTest(Description = "This test writes BD Address")]
        [QTMParameter(ArgumentName = "BDAddress", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C", DefaultValue = "BD,35,9C,BD,35,9C", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_FTM_BT_SET_BD_ADDR(out string errorMessage, string BDAddress)
        {
            errorMessage = "";

            try
            {
                string[] stringArray = BDAddress.Split(',');

                if (stringArray.Length != 6)
                {
                    throw new Exception("Bluetooth address is not in correct format, Sample : BD,35,9C,BD,35,9C");
                }

                byte[] byteArray = new byte[6];
                int i = 0;

                for (i = 0; i < 6; i++)
                {
                    byteArray[i] = Byte.Parse(stringArray[i], System.Globalization.NumberStyles.HexNumber);
                }

                // The DUT call's own result becomes the method result. A false from it returns
                // false with errorMessage still empty.
                return ((BTDUT_FFA)dutInterface).FTM_BT_SET_BD_ADDR(byteArray);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_FTM_BT_SET_BD_ADDR()");

                return false;
            }
        }

        /// <summary>
        /// Accepts comma or colon separators and parses exactly as many fields as the cfgType
        /// needs: 2 for cfgType 4 and 6 for any other value. Extra fields are ignored, and missing
        /// ones raise an index error that becomes errorMessage. For example, "12:34:56" with
        /// cfgType 4 sends {0x12, 0x34}. Bytes keep the typed order, and the session must be a
        /// BTDUT_FFA.
        /// </summary>
        [QTMTest(Description = "This test writes data to OTP")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "cfgType", DisplayHint = DisplayHints.NORMAL, Description = "CFG TYPE option, 0x1 = OTP_ACCESS_CFG_TYPE_PRIMARY_BD_ADDRESS Length 6 bytes, 0x2 = OTP_ACCESS_CFG_TYPE_BTCusBDAddr1 Length 6 bytes, 0x3 = OTP_ACCESS_CFG_TYPE_BTCusBDAddr1 Length 6 bytes, 0x4 = OTP_ACCESS_CFG_TYPE_BOARD_ID Length 2 bytes", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Data", DisplayHint = DisplayHints.NORMAL, Description = "comma or colon separated data in BIG ENDIAN format, example = BD,35,9C,BD,35,9C OR BD:35:9C:BD:35:9C", DefaultValue = "BD,35,9C,BD,35,9C", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        public bool BTDUT_FTM_PERSIST_ACCESS_OPT_SET(out string errorMessage, byte cfgType, string Data)
        {
            errorMessage = "";

            try
            {
                char[] seperators = { ',', ':' };
                string[] stringArray = Data.Split(seperators);

                int len = 6;

                if (cfgType == 4)
                {
                    len = 2;
                }
                else
                {
                    len = 6;
                }

                byte[] byteArray = new byte[len];

                for (int i = 0; i < len; i++)
                {
                    byteArray[i] = Byte.Parse(stringArray[i], System.Globalization.NumberStyles.HexNumber);
                }

                ((BTDUT_FFA)dutInterface).BT_SET_PERSIST_ACCESS_OPT(cfgType, byteArray);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_FTM_PERSIST_ACCESS_OPT_SET()");

                return false;
            }
        }

        /// <summary>
        /// Formats each byte with "X", which does not pad, so {0x05, 0xA0} reads "5,A0" rather than
        /// "05,A0". This differs from the two-digit, colon-separated output of
        /// BTDUT_FTM_BT_GET_BD_ADDR. An empty array gives an empty Data string with a true result.
        /// </summary>
        [QTMTest(Description = "This test reads OTP data")]
        [QTMParameter(ArgumentName = "Data", DisplayHint = DisplayHints.NORMAL, Description = "comma separated data, in BIG ENDIAN format", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "cfgType", DisplayHint = DisplayHints.NORMAL, Description = "CFG TYPE option, 0x1 = OTP_ACCESS_CFG_TYPE_PRIMARY_BD_ADDRESS Length 6 bytes, 0x2 = OTP_ACCESS_CFG_TYPE_BTCusBDAddr1 Length 6 bytes, 0x3 = OTP_ACCESS_CFG_TYPE_BTCusBDAddr1 Length 6 bytes, 0x4 = OTP_ACCESS_CFG_TYPE_BOARD_ID Length 2 bytes", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_FTM_PERSIST_ACCESS_OPT_GET(out string errorMessage, byte cfgType, out string Data)
        {
            errorMessage = "";
            Data = "";

            try
            {
                byte[] data = ((BTDUT_FFA)dutInterface).BT_GET_PERSIST_ACCESS_OPT(cfgType);

                for (int i = 0; i < data.Length; i++)
                {
                    Data = Data + data[i].ToString("X");
                    if (i != data.Length - 1)
                    {
                        Data = Data + ",";
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_FTM_PERSIST_ACCESS_OPT_GET()");

                return false;
            }
        }

        /// <summary>
        /// Makes the same DUT call as BTDUT_PROD_TEST_ListMode_RX but needs no test box. The BD
        /// address is six zero bytes and the LT address comes from the caller.
        /// </summary>
        public bool BTDUT_PROD_TEST_ListMode_RX_API(out string errorMessage, byte RxChannel, uint NumberOfPacketsForEachMode, byte LTAddress)
        {
            errorMessage = "";

            try
            {
                ListModeRxBD_LTAddress btListModeRxBD_LTAddress = new ListModeRxBD_LTAddress();
                btListModeRxBD_LTAddress.BDAddress = new byte[6];
                btListModeRxBD_LTAddress.LTAddress = LTAddress;

                dutInterface.PROD_TEST_ListMode_RX(RxChannel, NumberOfPacketsForEachMode, btListModeRxBD_LTAddress.BDAddress, btListModeRxBD_LTAddress.LTAddress);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_ListMode_RX_API()");

                return false;
            }
        }

        /// <summary>
        /// Sends the underlying value of the BaudRate enum as a byte. The host side of the link is
        /// not reopened here, unlike in BTDUT_SET_BAUDRATE_AND_SLEEP.
        /// </summary>
        [QTMParameter(ArgumentName = "BTbaudRate", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select baudrate ", DefaultValue = "00", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test sets the Baudrate")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_SET_BAUDRATE(out string errorMessage, BaudRate BTbaudRate)
        {
            errorMessage = "";

            try
            {
                dutInterface.BT_SET_BAUDRATE((byte)BTbaudRate);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SET_BAUDRATE()");

                return false;
            }
        }

        /// <summary>
        /// voicesetting is read as a hex number into a UInt16: "006C" is 0x006C = 108. Text above
        /// FFFF overflows and non-hex text fails to parse; both are caught and return false. The
        /// loopback mode byte passes through unchanged.
        /// </summary>
        [QTMTest(Description = "This test Voice LoopBack")]
        [QTMParameter(ArgumentName = "voicesetting", DisplayHint = DisplayHints.NORMAL, Description = "Description:\r\n- Bits 1-0: Air Coding Format \r\n- 0x0 = CVSD\r\n- 0x1 = Mu-law\r\n- 0x2 = A-law\r\n- 0x3 = Transparent Data\r\n- Bits 4-2: Linear PCM Bit Position\r\n- Bit 5: Input Sample Size\r\n- 0x0 = 8 Bit, Only for Linear PCM\r\n- 0x1 = 16 Bit, Only for Linear PCM\r\n- Bits 7-6: Input Data Format\r\n- 0x0 = 1's Complement\r\n- 0x1 = 2's Complement\r\n- 0x2 = Sign-Magnitude\r\n- 0x3 = Unsigned\r\n- Bits 9-8: Input Coding\r\n- 0x0 = Linear\r\n- 0x1 = Mu-law\r\n- 0x2 = A-law\r\n- 0x3 = Reserved\r\n- Bits 15-10: Reserved\r\n- This field is little endian.  The bytes for this field will be sent to the device in the reverse order that you enter them ,For Ex : 006C", DefaultValue = "006C", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "loopBackMode", DisplayHint = DisplayHints.NORMAL, Description = "Loopback Mode \r\n- 0x0 = Disable loopback mode\r\n- 0x1 = Local loopback at ACI\r\n- 0x2 = Local loopback at CODEC\r\n- 0x5 = Local loopback at BB", DefaultValue = "00", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_VOICE_LOOPBACK(out string errorMessage, byte loopBackMode, string voicesetting)
        {
            errorMessage = "";

            try
            {
                UInt16 voiceSettingValue = Convert.ToUInt16(voicesetting, 16);
                dutInterface.BT_VOICE_LOOPBACK(loopBackMode, voiceSettingValue);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SET_BAUDRATE()");

                return false;
            }
        }


        /// <summary>
        /// Packs one RF chain, technology, power level and offset into one-slot arrays and sends
        /// them with Flags as a byte. The offset is narrowed from double to float. Quarter-step
        /// values such as -1.75 survive the narrowing exactly.
        /// </summary>
        [QTMParameter(ArgumentName = "TechnologyType", DisplayHint = DisplayHints.ENUM_LIST, Description = "BR 0, EDR 1,LE 2", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PowerLevel", DisplayHint = DisplayHints.NORMAL, Description = "Range from 0 to 11", DefaultValue = "8", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "OffsetValue", DisplayHint = DisplayHints.NORMAL, Description = " 6bit signed data with resolution of 0.25 dBm [Description: Range: -32d to 31d (0xE0 - 0xFF, 0x00 - 0x1F)]", DefaultValue = "0", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test will set power level correction offset.")]
        [QTMParameter(ArgumentName = "Flags", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select write to RAM or OTP", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RFCHAIN", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select RF Chain ", DefaultValue = "0", IOType = ParameterIOType.Input)]
        public bool BTDUT_SET_TECH_PL_MAPPING_CORRECTION(out string errorMessage, BTPowerControlFlag Flags, RFChainID RFCHAIN, BTTechnology TechnologyType, byte PowerLevel, double OffsetValue)
        {
            errorMessage = "";

            byte[] BT_TEC_TYPE = new byte[1];
            byte[] BT_PL = new byte[1];
            float[] BT_OFST = new float[1];
            byte[] BT_RF_CHAIN = new byte[1];

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }

                // NUM_TECH is fixed at 1, so the loop fills index 0 only. The arrays above have
                // one slot each, so any larger count would need larger arrays.
                int NUM_TECH = 1, index;
                for (index = 0; index < NUM_TECH; index++)
                {
                    BT_TEC_TYPE[index] = (byte)TechnologyType;
                    BT_RF_CHAIN[index] = (byte)RFCHAIN;
                    BT_PL[index] = PowerLevel;
                    BT_OFST[index] = (float)OffsetValue;

                }
                dutInterface.BT_SET_TECH_PL_MAPPING_CORRECTION_With_RFChain((byte)Flags, BT_RF_CHAIN, BT_TEC_TYPE, BT_PL, BT_OFST);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SET_TECH_PL_MAPPING_CORRECTION()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same one-slot packing as the mapping correction test. The literal 1 passed
        /// first matches the one-slot arrays, and Power is narrowed from double to float.
        /// </summary>
        [QTMTest(Description = "This test will set technology based MAX RADIATED POWER.")]
        [QTMParameter(ArgumentName = "TechnologyType", DisplayHint = DisplayHints.ENUM_LIST, Description = "BR 0, EDR 1,LE 2", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Power", DisplayHint = DisplayHints.NORMAL, Description = "Enter Power value (dBm)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_SET_TECH_BASED_MAX_RADIATED_POWER(out string errorMessage, BTTechnology TechnologyType, double Power)
        {
            errorMessage = "";

            byte[] BT_TEC_TYPE = new byte[1];
            float[] BT_POWER = new float[1];

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }

                int NUM_TECH = 1, index;
                for (index = 0; index < NUM_TECH; index++)
                {
                    BT_TEC_TYPE[index] = (byte)TechnologyType;
                    BT_POWER[index] = (float)Power;
                }
                dutInterface.BT_SET_TECH_BASED_MAX_RADIATED_POWER(1, BT_TEC_TYPE, BT_POWER);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SET_TECH_BASED_MAX_RADIATED_POWER()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Both chain enums go to the DUT as bytes, Tx first and then Rx.
        /// </summary>
        [QTMParameter(ArgumentName = "RxChainID", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Rx ChainID", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test will set BT RF Chain")]
        [QTMParameter(ArgumentName = "TxChainID", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Tx ChainID ", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_SET_RF_CHAIN(out string errorMessage, VSRFChainID TxChainID,VSRFChainID RxChainID)
        {
            errorMessage = "";

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }

              dutInterface.BT_SET_RF_CHAIN((byte)TxChainID, (byte)RxChainID);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SET_RF_CHAIN()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// OffsetArray is allocated here with 27 bytes and filled by the DUT call, which also sets
        /// the three counts through its out parameters. A failure returns that buffer in whatever
        /// state the call left it, with the counts at 0 unless the call set them.
        /// </summary>
        [QTMParameter(ArgumentName = "NumBanks", DisplayHint = DisplayHints.NORMAL, Description = "Number of OTP banks", DefaultValue = "0", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "NumPL", DisplayHint = DisplayHints.NORMAL, Description = "Number of power levels", DefaultValue = "0", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "OffsetArray", DisplayHint = DisplayHints.NORMAL, Description = "Offset correction values from OTP", DefaultValue = "0", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test is used to read the Technology and PL specific corrections from OTP.")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "NumTech", DisplayHint = DisplayHints.NORMAL, Description = "Number of technologies", DefaultValue = "0", IOType = ParameterIOType.Output)]
        public bool BTDUT_GET_TECH_PL_MAPPING_CORRECTION(out string errorMessage, out byte NumBanks, out byte NumTech, out byte NumPL, out byte[] OffsetArray)
        {
            errorMessage = "";
            NumBanks = 0;
            NumTech = 0;
            NumPL = 0;
            OffsetArray = new byte[27];
            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                    return false;
                }

                dutInterface.BT_GET_TECH_PL_MAPPING_CORRECTION(out NumBanks, out NumTech, out NumPL, OffsetArray);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_GET_TECH_PL_MAPPING_CORRECTION()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses PAYLOAD_PATTERN as hex into a UInt32 ("A5A5" gives 0xA5A5 = 42405) and reverses
        /// the address through ParseBluetoothAddress. The three enums are cast to bytes before one
        /// call to BT_HCI_VS_Prod_Test_Tx_Enhanced. Hex text longer than eight digits overflows,
        /// and both parse failures are caught and reported.
        /// </summary>
        [QTMTest(Description = "This test is used to transmit Bluetooth BR/EDR, LE or QHS packets in Burst or Continuous transmission mode.")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PAYLOAD_TYPE", DisplayHint = DisplayHints.NORMAL, Description = "Please select payload_type from drop down list, option 8 is only for Prod Test Tx/Rx Enhanced CMD", DefaultValue = "PSEUDO_RANDOM_9", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PAYLOAD_PATTERN", DisplayHint = DisplayHints.NORMAL, Description = "Value in Hex (UINT32). this field will be sent to the device in the reverse order that you enter them, this is used in test packets when Payload_Type = 0x08", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TRANSMIT_TYPE", DisplayHint = DisplayHints.NORMAL, Description = "Transmit_Type 0x0 = BURST_PACKETS, 0x1 = CONTINUOUS_MODE", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "LT_ADDR", DisplayHint = DisplayHints.NORMAL, Description = "value for LT_ADDR  0x0-0x7 = BREDR_LOGICAL_TRANSPORT_ADDRESS, 0x8-0xFF = LE_QHS", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.NORMAL, Description = "value for Hopping 0x0 = ONLY_CHANNEL_USED, 0x1 = Device starts at Channel, then hops over the full range ofchannels using the pattern: next_channel = (current_channel + 1) MOD max_channel", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BLUETOOTH_ADDRESS", DisplayHint = DisplayHints.NORMAL, Description = "Bluetooth Address, comma separated, example = BD,35,9C,BD,35,9C", DefaultValue = "BD,35,9C,BD,35,9C", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MAX_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Max Number of packets to transmit after TX mode is initiated", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "OFF_SLOTS", DisplayHint = DisplayHints.NORMAL, Description = "Number of off slots between TX packets. Note - field only for burst mode (not continuous)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "value for Power_Level 0 = Lowest power, 11 = Highest power (depends on chip)", DefaultValue = "9", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "value for Tx Channel", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.NORMAL, Description = "Please select Packet_Type from drop down list", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
        public bool BTDUT_PROD_TEST_TX_ENHANCED(out string errorMessage, byte TX_CHANNEL, BlueTooth_PacketType PACKET_TYPE, BlueTooth_ProdTxRxEnhancedPatternPayload PAYLOAD_TYPE, string PAYLOAD_PATTERN, BTTransmitType TRANSMIT_TYPE, byte LT_ADDR, byte HOPPING, string BLUETOOTH_ADDRESS, uint MAX_PACKETS, byte OFF_SLOTS, byte POWER_LEVEL)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  Please check BTDUT_Connect() or BTDUT_SetConfigFile() not previously run");
                return false;
            }

            try
            {

                byte[] btAddressArray = ParseBluetoothAddress(BLUETOOTH_ADDRESS);
                UInt32 pattern_payload = Convert.ToUInt32(PAYLOAD_PATTERN, 16);
                dutInterface.BT_HCI_VS_Prod_Test_Tx_Enhanced(TX_CHANNEL, (byte)PACKET_TYPE, (byte)PAYLOAD_TYPE, pattern_payload, (byte)TRANSMIT_TYPE, LT_ADDR, HOPPING, btAddressArray, MAX_PACKETS, OFF_SLOTS, POWER_LEVEL);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_PROD_TEST_TX_ENHANCED()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Changes the DUT's UART baud rate and sleep mode from config keys, reconnecting after
        /// each change so the host link uses the new settings. It first connects at BaudRate and
        /// SleepMode. If NewBaudRate differs, it sends the new rate and reconnects at it. If
        /// NewSleepMode differs, it rewrites an NVM tag, resets and reconnects. IP address and TCP
        /// port are fixed here, not read from the config.
        /// </summary>
        [QTMTest(Description = "This test is used to set the requested baudrate and sleep settings on DUT. Valid only in Serial/UART connection mode")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_SET_BAUDRATE_AND_SLEEP(out string errorMessage)
        {
            try
            {
                errorMessage = "";


                #region Connection Analysis
                Dictionary<string, string> optionalItems;
                string connectioncomPort = "";
                string connectionBaudRate = "";
                string connectionSleepMode = "";
                string connectionNewBaudRate = "";
                string connectionNewSleepMode = "";
                string connectionIPAddress = "127.0.0.1";
                string connectionTCPPort = "2390";
                string resourceID;
                byte baudNew;
                // Tag number that is read and then written back during the sleep-mode change
                // below.
                byte nvmTag = 27;
                byte rsp;
                byte[] buffer;
                byte newSleepMode;

                if (btConfigFileHandle == null)
                {
                    throw new BTException("BT Config File handler is null, Please run BTDUT_SetConfigFile first");
                }

                optionalItems = btConfigFileHandle.DUTOptionalItems;

                connectioncomPort = "";
                // The keys here are Comport, BaudRate, NewBaudRate, SleepMode and NewSleepMode,
                // spelled differently from the comPort and Baudrate keys that BTDUT_Connect reads.
                // Whether both spellings find the same entry depends on the parsed dictionary's
                // key comparer. Comport is the only mandatory key.
                connectioncomPort = GetValueFromDUTConfigFile(optionalItems, "Comport");

                if (string.IsNullOrEmpty(connectioncomPort))
                {
                    throw new BTException("Failed to find Comport information in the config file");
                }

                connectionBaudRate = "";
                connectionSleepMode = "";
                connectionNewBaudRate = "";
                connectionNewSleepMode = "";

                connectionBaudRate = GetValueFromDUTConfigFile(optionalItems, "BaudRate");

                if (string.IsNullOrEmpty(connectionBaudRate))
                {
                    connectionBaudRate = "115200";
                    DebugMessage.Write("Debug", "Failed to find Baudrate information in the config file, setting it to 115200");
                }

                connectionNewBaudRate = GetValueFromDUTConfigFile(optionalItems, "NewBaudRate");

                if (string.IsNullOrEmpty(connectionNewBaudRate))
                {
                    connectionNewBaudRate = "115200";
                    DebugMessage.Write("Debug", "Failed to find NewBaudRate information in the config file, setting it to 115200");
                }

                connectionSleepMode = GetValueFromDUTConfigFile(optionalItems, "SleepMode");

                if (string.IsNullOrEmpty(connectionSleepMode))
                {
                    connectionSleepMode = "0";
                    DebugMessage.Write("Debug", "Failed to find SleepMode information in the config file, setting it to 0");
                }

                connectionNewSleepMode = GetValueFromDUTConfigFile(optionalItems, "NewSleepMode");

                if (string.IsNullOrEmpty(connectionNewSleepMode))
                {
                    connectionNewSleepMode = "0";
                    DebugMessage.Write("Debug", "Failed to find NewSleepMode information in the config file, setting it to 0");
                }

                // This is the resource string for the current settings. When COMPORT_AT_START is
                // set, ConnectDutUsingDutType replaces it, and it does the same for each reconnect
                // below.
                resourceID = "ipaddress=" + connectionIPAddress + ",port=" + connectionTCPPort + ",iotype=serial,connectiondetails=" + connectioncomPort + ",sleepmode=" + connectionSleepMode + ",baudrate=" + connectionBaudRate;
                #endregion

                // Any existing session is closed first, and its errors are ignored, as in
                // BTDUT_Connect.
                if (dutInterface != null)
                {
                    try
                    {
                        dutInterface.Disconnect();
                    }
                    catch (Exception) { }
                }

                // On failure, the errorMessage from the connect attempt is overwritten in the
                // catch below by this exception's message, which includes the resource string.
                if (!ConnectDutUsingDutType(PhoneTargetType.QLIB_TARGET_TYPE_X86_STANDALONE, DiagType.QLIB_DIAG_TYPE_STANDARD, resourceID, false, out errorMessage))
                {
                    throw new BTException(string.Format("Failed to open connection {0} , this test is only for Serial/UART connection mode", resourceID));
                }

                if (connectionBaudRate != connectionNewBaudRate)
                {
                    connectionBaudRate = connectionNewBaudRate;
                    // The rate text selects an enum member by the name "bps_<rate>", so a
                    // NewBaudRate of "921600" is looked up as "bps_921600". A rate with no such
                    // member makes Enum.Parse throw, which ends the method with false while the
                    // first connection stays open.
                    baudNew = (byte)(BaudRate)Enum.Parse(typeof(BaudRate), string.Format("bps_{0}", connectionBaudRate));

                    try
                    {
                        // Errors from the baud-rate command are ignored. The session is closed and
                        // reopened at the new rate either way, so the reconnect is what shows
                        // whether the DUT accepted it.
                        dutInterface.BT_SET_BAUDRATE(baudNew);
                    }
                    catch (Exception) { }

                    dutInterface.Disconnect();

                    resourceID = "ipaddress=" + connectionIPAddress + ",port=" + connectionTCPPort + ",iotype=serial,connectiondetails=" + connectioncomPort + ",sleepmode=" + connectionSleepMode + ",baudrate=" + connectionBaudRate;
                    if (!ConnectDutUsingDutType(PhoneTargetType.QLIB_TARGET_TYPE_X86_STANDALONE, DiagType.QLIB_DIAG_TYPE_STANDARD, resourceID, false, out errorMessage))
                    {
                        throw new BTException(string.Format("Failed to open connection with updated baudrate {0}, this test is only for Serial/UART connection mode", resourceID));
                    }
                }

                // The current tag value is read into a 255-byte buffer first, so that only its
                // first two bytes change before the write. rsp from the read is passed back
                // unchanged. TryParse leaves newSleepMode at 0 for text that is not a byte, such
                // as "on".
                if (connectionSleepMode != connectionNewSleepMode)
                {
                    buffer = new byte[0xff];
                    dutInterface.BT_GET_NVM_TAG_VALUE(nvmTag, out rsp, buffer);
                    newSleepMode = 0;
                    byte.TryParse(connectionNewSleepMode, out newSleepMode);
                    buffer[0] = newSleepMode;
                    buffer[1] = newSleepMode;

                    dutInterface.BT_SET_NVM_TAG_VALUE(nvmTag, rsp, buffer);
                    // The reset comes after the NVM write and before the reconnect. The reconnect
                    // uses NewSleepMode together with the baud rate that is current after the step
                    // above.
                    dutInterface.HCIReset();
                    dutInterface.Disconnect();
                    resourceID = "ipaddress=" + connectionIPAddress + ",port=" + connectionTCPPort + ",iotype=serial,connectiondetails=" + connectioncomPort + ",sleepmode=" + connectionNewSleepMode + ",baudrate=" + connectionBaudRate;
                    if (!ConnectDutUsingDutType(PhoneTargetType.QLIB_TARGET_TYPE_X86_STANDALONE, DiagType.QLIB_DIAG_TYPE_STANDARD, resourceID, false, out errorMessage))
                    {
                        throw new BTException(string.Format("Failed to open connection with updated baudrate {0}, this test is only for Serial/UART connection mode", resourceID));
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_SET_BAUDRATE_AND_SLEEP()");

                return false;
            }
        }

        #region Run JALLANOR Script
       
        /// <summary>
        /// Hands the script path, working directory and timeout to the DUT object and returns its
        /// result directly. Failures are reported through SetAndPrintError with the exception
        /// message only, not through SetAndPrintExceptionError as in most tests.
        /// </summary>
        [QTMParameter(ArgumentName = "filename", DisplayHint = DisplayHints.FILE, Description = "the full jallanor file path with extension", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "timeoutMs", DisplayHint = DisplayHints.NORMAL, Description = "Select the timeout in ms. If set to 0, script will be run async ", DefaultValue = "3000", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test Runs JALLANOR script. BT/FM port is assumed to be open(BTDUT_Connect() is run) ", ErrorCode = "0")]
        [QTMParameter(ArgumentName = "workingDirectory", DisplayHint = DisplayHints.FILE, Description = "directory path that has the jallanor file", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_RunScript(string filename, string workingDirectory, int timeoutMs, out string errorMessage)
        {
            errorMessage = "";

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }

                return dutInterface.RunScript(filename, workingDirectory, timeoutMs);
            }
            catch (Exception ex)
            {
                SetAndPrintError(out errorMessage, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same as BTDUT_RunScript without a timeout, calling RunScriptAsync instead. Its result is
        /// returned directly, and exceptions are reported by message only.
        /// </summary>
        [QTMParameter(ArgumentName = "filename", DisplayHint = DisplayHints.FILE, Description = "the full jallanor file path with extension", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "This test runs JALLANOR script asynchronously(will not wait for the script to finish before exiting). BT/FM port is assumed to be open(BTDUT_Connect() is run) ", ErrorCode = "0")]
        [QTMParameter(ArgumentName = "workingDirectory", DisplayHint = DisplayHints.FILE, Description = "directory path that has the jallanor file", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_RunScriptAsync(string filename, string workingDirectory, out string errorMessage)
        {
            errorMessage = "";

            try
            {
                if (dutInterface == null)
                {
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }

                return dutInterface.RunScriptAsync(filename, workingDirectory);
            }
            catch (Exception ex)
            {
                SetAndPrintError(out errorMessage, ex.Message);
                return false;
            }
        }

        #endregion

        #region Chip Specific tests

        #region CSR8811 Tests

        /// <summary>
        /// Passes the power level byte straight to the DUT. BTDUT_CSR8811_Tx_Data_ON also calls
        /// this test as its first step.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "TxPowerLevel", DisplayHint = DisplayHints.NORMAL, Description = "Tx Power Level", DefaultValue = "8", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMTest(Description = "This test sets Tx power on DUT CSR8811")]
        public bool BTDUT_CSR8811_SetTxPower(out string errorMessage, byte TxPowerLevel)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                return false;
            }

            try
            {
                dutInterface.CSR8811_SetTxPower(TxPowerLevel);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_CSR8811_SetTxPower()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// The level is an Int16, so negative values can be passed through to the DUT unchanged.
        /// </summary>
        [QTMParameter(ArgumentName = "BLETxPowerLevel", DisplayHint = DisplayHints.NORMAL, Description = "BLE Tx Power Level", DefaultValue = "8", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMTest(Description = "This test sets BLE Tx power on DUT CSR8811")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_CSR8811_SetBLETxPower(out string errorMessage, Int16 BLETxPowerLevel)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                return false;
            }

            try
            {
                dutInterface.CSR8811_SetBLETxPower(BLETxPowerLevel);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_CSR8811_SetBLETxPower()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Delegates to CSR8811_WarmReset on the current DUT object after the null check.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test sends a warm reset command to DUT CSR8811")]
        public bool BTDUT_CSR8811_WarmReset(out string errorMessage)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                return false;
            }

            try
            {
                dutInterface.CSR8811_WarmReset();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_CSR8811_WarmReset()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Delegates to CSR8811_Pause on the current DUT object after the null check.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test sends pause command to DUT CSR8811")]
        public bool BTDUT_CSR8811_Pause(out string errorMessage)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                return false;
            }

            try
            {
                dutInterface.CSR8811_Pause();
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_CSR8811_Pause()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends two values for the chosen packet type: the enum's own number, and a second 16-bit
        /// value taken from the switch below. For BT2_DH3 those are 26 and 367. sco_packet starts
        /// at the BT_DH1 entry, 27, so an enum value outside the nine cases is sent with 27.
        /// </summary>
        [QTMTest(Description = "This test sets BT packet type on DUT CSR8811")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Packet Type", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool BTDUT_CSR8811_SetPacketType(out string errorMessage, CSRPacketType PacketType)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                return false;
            }

            try
            {
                UInt16 sco_packet = 27;
                switch (PacketType)
                {
                    case CSRPacketType.BT_DH1:
                        sco_packet = 27;
                        break;
                    case CSRPacketType.BT_DH3:
                        sco_packet = 183;
                        break;
                    case CSRPacketType.BT_DH5:
                        sco_packet = 339;
                        break;
                    case CSRPacketType.BT2_DH1:
                        sco_packet = 54;
                        break;
                    case CSRPacketType.BT2_DH3:
                        sco_packet = 367;
                        break;
                    case CSRPacketType.BT2_DH5:
                        sco_packet = 679;
                        break;
                    case CSRPacketType.BT3_DH1:
                        sco_packet = 83;
                        break;
                    case CSRPacketType.BT3_DH3:
                        sco_packet = 552;
                        break;
                    case CSRPacketType.BT3_DH5:
                        sco_packet = 1021;
                        break;
                }

                dutInterface.CSR8811_SetPacketType((UInt16)PacketType, sco_packet);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_CSR8811_SetPacketType()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs two of this class's own tests in order, power and then packet type, then starts
        /// transmission at 2402 + TxChannel: channel 0 gives 2402 and channel 39 gives 2441.
        /// Payload and packet enums are sent as bytes. No check keeps TxChannel inside 0 to 78.
        /// </summary>
        [QTMParameter(ArgumentName = "PayloadType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Payload Type", DefaultValue = "BT_PRBS9", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, Description = "Tx Channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Packet Type", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test enables Tx on DUT CSR8811")]
        [QTMParameter(ArgumentName = "TxPowerLevel", DisplayHint = DisplayHints.NORMAL, Description = "Tx Power Level", DefaultValue = "8", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        public bool BTDUT_CSR8811_Tx_Data_ON(out string errorMessage, int TxChannel, byte TxPowerLevel, CSRPacketType PacketType, CSRPayloadType PayloadType)
        {
            errorMessage = "";

            if (dutInterface == null)
            {
                SetAndPrintError(out errorMessage, "dutInterface is null.  May be BTDUT_Connect() not previously run");
                return false;
            }

            try
            {
                // Each helper re-checks dutInterface and prints its own error. The thrown message
                // then replaces that errorMessage in the catch below.
                if (!BTDUT_CSR8811_SetTxPower(out errorMessage, TxPowerLevel))
                {
                    throw new BTException("Failed to set power");
                }

                if (!BTDUT_CSR8811_SetPacketType(out errorMessage, PacketType))
                {
                    throw new BTException("Failed to set packet type");
                }

                dutInterface.CSR8811_Tx_Data_ON((UInt16)(2402 + TxChannel), (byte)PayloadType, (byte)PacketType);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "BTDUT_CSR8811_Tx_Data_ON()");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Values are sent to the DUT as they are: as a UInt16 in SetPacketType and as a byte in
        /// Tx_Data_ON. Their numeric order does not follow the naming (BT3_DH1 is 24, below BT2_DH3
        /// at 26), so code must not rely on ranges of these values.
        /// </summary>
        public enum CSRPacketType : int
        {
            BT_DH1 = 4,
            BT_DH3 = 11,
            BT_DH5 = 15,
            BT2_DH1 = 20,
            BT2_DH3 = 26,
            BT2_DH5 = 30,
            BT3_DH1 = 24,
            BT3_DH3 = 27,
            BT3_DH5 = 31
        }

        /// <summary>
        /// BTDUT_CSR8811_Tx_Data_ON casts these values to a byte. All three fit, and the enum's
        /// default is BT_PRBS9.
        /// </summary>
        public enum CSRPayloadType : int
        {
            BT_PRBS9 = 4,
            BT_10101010 = 6,
            BT_11110000 = 7
        }

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
