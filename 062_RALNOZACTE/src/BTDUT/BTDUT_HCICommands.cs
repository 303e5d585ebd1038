/*
 * Exposes Bluetooth HCI operations on a device under test as framework tests. Every public method
 * carries QTMTest and QTMParameter attributes, so the test framework can call it by argument name
 * and collect its outputs, and each one hands its work to the inherited dutInterface. Nearly all
 * follow one path: assign every out parameter, run CheckForNullDUTInterface, turn hex or
 * comma-separated text into numbers or bytes, call the matching dutInterface method, and return
 * true. Any exception is caught, turned into errorMessage through BT_Log_Control, and reported as
 * false. The only shared state is dutInterface, so it must be set before these tests can do
 * anything but fail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RALNOZA.QTMDotNetKernelInterface;
using System.Runtime.InteropServices;
using RALNOZA.CTE.BT;
using RALNOZA.CTE.BTTestSuite;
using System.Text.RegularExpressions;

namespace RALNOZA.CTE.BTDUT
{
    /// <summary>
    /// The class keeps no fields of its own, only the nested ConnectionType enum. dutInterface and
    /// CheckForNullDUTInterface come from BTDUT_Common, so any test here sees whatever device
    /// interface that base class currently holds. Two private helpers near the end prepare hex text
    /// for Poke, Peek, SSBI_Write and SSBI_Read.
    /// </summary>
    [QSPRClassDescription(Description = "This section lists all supported Bluetooth HCI commands as QSPR tests")]
    [QTMTestClass]
    public class BTDUT_HCICommands: BTDUT_Common
    {
        /// <summary>
        /// Chooses which dutInterface getter Get_ConnectionHandle calls. The attribute there shows
        /// it as an enum list, so the framework offers exactly these four names.
        /// </summary>
        public enum ConnectionType
        {
            ACL,
            SCO,
            eSCO,
            LE
        }

        #region CommonCommands

        /// <summary>
        /// Returns the current handle as text. It picks one of four dutInterface getters by
        /// connection type and relies on that getter to fill the out string. The text comes back as
        /// a String, while DisconnectConnection and the other connection-level tests take an int
        /// handle, so a caller chaining them must convert it first.
        /// </summary>
        [QTMTest(Description = "This test gets current connection handle of ACL/SCO/eSCO connection")]
        [QTMParameter(ArgumentName = "ConnectionType", DefaultValue = "ACL",
           DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input,
           UnitOfMeasure = "NA", Description = "Connection Type ACL or SCO")]
        [QTMParameter(ArgumentName = "ConnectionHandle", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "Current connection handle of ACL or SCO connection")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "",
      IOType = ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]

        public Boolean Get_ConnectionHandle(ConnectionType ConnectionType, out String ConnectionHandle, out String errorMessage)
        {
            // Both out parameters need a value on every path, including the catch block, because
            // C# requires out arguments to be assigned before the method returns.
            errorMessage = "";
            // -999 is the starting value that the caller sees unless one of the getters below
            // assigns the handle.
            ConnectionHandle = "-999";

            try
            {
                // This runs before any dutInterface call. Any exception it raises goes to the same
                // catch as a failure of the getter itself.
                CheckForNullDUTInterface();
                // The branches test the four enum members in turn. A value outside them, for
                // example an integer cast to ConnectionType, matches no branch. The method still
                // returns true in that case, with ConnectionHandle left at -999.
                if (ConnectionType == BTDUT_HCICommands.ConnectionType.ACL)
                {
                    dutInterface.GetACL_ConnectionHandle(out ConnectionHandle);
                }
                else if (ConnectionType == BTDUT_HCICommands.ConnectionType.SCO)
                {
                    dutInterface.GetSCO_ConnectionHandle(out ConnectionHandle);
                }
                else if (ConnectionType == BTDUT_HCICommands.ConnectionType.eSCO)
                {
                    dutInterface.GeteSCO_ConnectionHandle(out ConnectionHandle);
                }
                else if (ConnectionType == BTDUT_HCICommands.ConnectionType.LE)
                {
                    dutInterface.GetLE_ConnectionHandle(out ConnectionHandle);
                }
                // Reaching this line only means the chosen getter returned without throwing. The
                // handle text is whatever that getter wrote.
                return true;
            }
            catch (Exception exception)
            {
                // SetAndPrintExceptionError assigns errorMessage through its out parameter and
                // receives the exception together with a label string. The false return is how the
                // framework learns of the failure.
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "BTDUT_Send_HCI_Command()");
                return false;

            }
        }



        /// <summary>
        /// Turns a comma-separated list of hex byte tokens into a byte array and passes it
        /// unchanged to dutInterface.SendHCICommands. The method does not insert a packet
        /// indicator, opcode or length, so the caller's text must already hold the complete frame,
        /// in order.
        /// </summary>
        [QTMTest(Description = "This test sends raw bytes as HCI commands. <b>Please note</b> this test does not check for expected event")]
        [QTMParameter(ArgumentName = "HCICommand", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "NA",
        DefaultValue = "01,03,0C,00", IOType = ParameterIOType.Input, Description = "Comma separated HCI command, example for HCI Reset = 01,03,0C,00")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "",
     IOType = ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]

        public Boolean HCICommand_SendRawBytes(String HCICommand, out String errorMessage)
        {
            errorMessage = "";

            try
            {
                errorMessage = "";

                CheckForNullDUTInterface();

                String[] hCommand;
                Byte[] hexByteArray;

                // Splitting "01,03,0C,00" gives four tokens: "01", "03", "0C" and "00". A trailing
                // comma produces an empty last token. A null HCICommand throws here and ends in
                // the catch.
                hCommand = HCICommand.Split(',');               
                // The array has exactly one slot per token, so the length sent equals the number
                // of commas plus one.
                hexByteArray = new byte[hCommand.Length];

                for (int index = 0; index < hCommand.Length; index++)
                {
                    // Every token is parsed as hex into one byte. "0C" becomes 12. A token above
                    // FF, such as "100", overflows a byte and throws, and an empty token or one
                    // with a 0x prefix fails to parse. In each of those cases nothing is sent,
                    // because the send below is never reached.
                    hexByteArray[index] = Byte.Parse(hCommand[index], System.Globalization.NumberStyles.HexNumber);                   
                }
                // The method returns true once the bytes are handed over. It reads no reply, so an
                // error status from the controller does not turn this result into false.
                dutInterface.SendHCICommands(hexByteArray);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "BTDUT_Send_HCI_Command()");
                return false;
            }
        }



        /// <summary>
        /// Sets MaxHCICommandEventTimeout in milliseconds, and only on a BTDUT_SoC interface.
        /// Unlike the other tests, errorMessage comes first in the parameter list, and the null
        /// check is written out here rather than done through CheckForNullDUTInterface.
        /// </summary>
        [QTMTest(Description = "This test sets max HCI command event timeout")]
        [QTMParameter(ArgumentName = "maxHCICommandEventTimeout", DisplayHint = DisplayHints.NORMAL,
        UnitOfMeasure = "ms", DefaultValue = "5000", IOType = ParameterIOType.Input, Description = "max HCI command event timeout,default value = 5000ms")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "",
      IOType = ParameterIOType.Output, Description = "error message from test")]

        public bool BTDUT_SetMaxHCICommandEventTimeout(out String errorMessage,int maxHCICommandEventTimeout)
        {
            errorMessage = "";

            try
            {
                // A null interface is reported directly through SetAndPrintError and returns false
                // without raising an exception. The message tells the operator which test sets up
                // the interface.
                if (dutInterface == null)
                {
                    BT_Log_Control.SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }

                // The cast is needed because the timeout property exists on BTDUT_SoC and is not
                // reached through the general dutInterface type.
                if (dutInterface is BTTestSuite.BTDUT_SoC)
                {
                    ((BTTestSuite.BTDUT_SoC)dutInterface).MaxHCICommandEventTimeout = maxHCICommandEventTimeout;
                }
                else
                {
                    // Any other interface type throws a BTException. The catch below turns it into
                    // errorMessage and a false result, so non-SoC targets fail this test rather
                    // than skip it.
                    throw new BTException("This test is only supported for SoC (SERIAL/USB) based targets");
                }
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "BTDUT_SetMaxHCICommandEventTimeout()");
                return false;
            }
            // The success return sits after the try block, so it runs only when neither the null
            // branch nor the catch has already returned false.
            return true;
        }

        #endregion

        #region BTHCICommands

        /// <summary>
        /// Starts an inquiry with the given LAP text, inquiry length and response limit. Waiting
        /// for the completion event is left to dutInterface.Inquiry. Because Inquiry_Length and
        /// Num_Responses are bytes, values above 255 cannot reach this method.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends HCI inquiry commands and wait for inquiry complete event")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "LAP", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "9E,8B,33", UnitOfMeasure = "NA", Description = "LAP from which the inquiry access code should be derived when the inquiry procedure is made; see Bluetooth Assigned Numbers.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Inquiry_Length", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "5", UnitOfMeasure = "NA", Description = "Maximum amount of time specified before the Inquiry is halted (N * 1.28 sec).")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Num_Responses", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "64", UnitOfMeasure = "NA", Description = "Maximum number of responses before inquiry is halted.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public bool Inquiry(out String errorMessage, string LAP, byte Inquiry_Length, byte Num_Responses)
        {
            errorMessage = "";

            try
            {
                CheckForNullDUTInterface();
                // LAP is passed as the comma-separated text the caller typed, for example
                // "9E,8B,33". Splitting and converting it is left to dutInterface.
                dutInterface.Inquiry(LAP, Inquiry_Length, Num_Responses);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "HCIInquiry()");
                return false;
            }
        }

        /// <summary>
        /// Runs an inquiry that also gathers results, with timeoutMilliSecond as an extra bound. It
        /// returns two things: the single address that dutInterface marks as strongest, and every
        /// address it found, copied into a string array.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends BT HCI inquiry command and wait for inquiry to complete. \r\n This test returns list of found Bluetooth devices and also returns BD address of the device with maximum RSSI")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "LAP", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "9E,8B,33", UnitOfMeasure = "NA", Description = "LAP from which the inquiry access code should be derived when the inquiry procedure is made; see Bluetooth Assigned Numbers.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Num_Responses", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "64", UnitOfMeasure = "NA", Description = "Maximum number of responses before inquiry is halted.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
        IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Inquiry_Length", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "5", UnitOfMeasure = "NA", Description = "Maximum amount of time specified before the Inquiry is halted (N * 1.28 sec).")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "timeoutMilliSecond", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "1000", UnitOfMeasure = "Milli seconds", Description = "Maximum time out for all responses")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "BDAddress", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "dBm", UpperLimit = "NA", LowerLimit = "NA", Description = "BD address of the device with maximum RSSI")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "BDAddressList", IOType = QTMDotNetKernelInterface.ParameterIOType.Output, DefaultValue = "5", NumberOfElements = 5, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "List of BD addresses")]
        public bool InquiryWithResponse(out String errorMessage, string LAP, byte Inquiry_Length, byte Num_Responses, int timeoutMilliSecond, out string BDAddress, out string[] BDAddressList)
        {
            errorMessage = "";
            BDAddress = "";
            // An empty array, rather than null, is what the caller receives when the method fails.
            // The framework always gets an array to read.
            BDAddressList = new string[0];

            try
            {
                CheckForNullDUTInterface();
                Tuple<string, List<string>> BDaddressTuple;
                // Item1 carries the single chosen address and Item2 the full list of found
                // addresses. Both come from dutInterface, and this method only copies them.
                BDaddressTuple = dutInterface.InquiryWithBDAddress(LAP, Inquiry_Length, Num_Responses, timeoutMilliSecond);
                BDAddress = BDaddressTuple.Item1;
                List<string> BDAddressFoundList = BDaddressTuple.Item2;
                // The output array is sized to the number of devices found. No results gives a
                // zero-length array, and five results give five slots.
                BDAddressList = new string[BDAddressFoundList.Count];
                int index = 0;

                // The manual index fills slots 0 to Count−1 in list order. The order of
                // BDAddressList therefore matches the order dutInterface produced.
                foreach (string detail in BDAddressFoundList)
                {                    
                    BDAddressList[index] = detail.ToString();
                    index = index + 1;
                }

                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "InquiryWithResponse()");
                return false;
            }
        }

        /// <summary>
        /// Sends an inquiry cancel through dutInterface. It takes no parameters, so it acts on
        /// whatever inquiry the device has running.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends Inquiry cancel HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public bool InquiryCancel(out String errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.InquiryCancel();
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "HCIInquiryCancel()");
                return false;
            }
        }

        /// <summary>
        /// Starts periodic inquiry. The two period lengths and the inquiry length are all in the
        /// same 1.28-second units as the attribute text gives. For example, the defaults 17, 16 and
        /// 5 mean about 21.8 s, 20.5 s and 6.4 s. Checking how these values relate to each other is
        /// left to dutInterface or the device.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends Periodic Inquiry HCI command with various input parameters")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Max_Period_Length", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "17", UnitOfMeasure = "NA", Description = "Maximum amount of time specified before the Inquiry is halted (N * 1.28 sec).")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Min_Period_Length", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "16", UnitOfMeasure = "NA", Description = "Minimum amount of time specified before the Inquiry is halted (N * 1.28 sec).")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "LAP", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "9E,8B,33", UnitOfMeasure = "NA", Description = "LAP from which the inquiry access code should be derived when the inquiry procedure is made; see Bluetooth Assigned Numbers.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Inquiry_Length", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "5", UnitOfMeasure = "NA", Description = "Maximum amount of time specified before the Inquiry is halted (N * 1.28 sec).")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Num_Responses", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "64", UnitOfMeasure = "NA", Description = "Maximum number of responses before inquiry is halted.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public bool PeriodicInquiryMode(out String errorMessage, int Max_Period_Length, int Min_Period_Length, string LAP, byte Inquiry_Length, byte Num_Responses)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // Max_Period_Length goes in before Min_Period_Length, which is the reverse of
                // their usual reading order. Keep that order if the call is changed.
                dutInterface.PeriodicInquiryMode(Max_Period_Length, Min_Period_Length, LAP, Inquiry_Length, Num_Responses);

                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "HCIPeriodicInquiryMode()");
                return false;
            }
        }

        /// <summary>
        /// Ends periodic inquiry through dutInterface. A false result comes only from an exception
        /// raised on the way.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends Exit Periodic Inquiry HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
       IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public bool ExitPeriodicInquiryMode(out String errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.ExitPeriodicInquiryMode();
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "HCIExitPeriodicInquiryMode()");
                return false;
            }
        }

        /// <summary>
        /// Opens an ACL connection to the given address. PacketTypeMask is a decimal int here,
        /// while ChangeConnectionPacketType takes hex text. The default 52248 is the same mask as
        /// that method's "CC18", because 0xCC18 = 52248.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends BT HCI command to create ACL connection with various input parameters. <b>NOTE</b> This test wait for connection complete event")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "BluetoothAddress", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "00,00,00,00,00,00", UnitOfMeasure = "NA", Description = "BD_ADDR of the Device to be connected.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "PacketTypeMask", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "52248", UnitOfMeasure = "NA", Description = "Packet type mask, in decimal mode.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Page_Scan_Repetition_Mode", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "1", UnitOfMeasure = "NA", Description = "0 = R0, 1 = R1, 2 = R2, 3-FF = Reserved.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Clock_Offset", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "NA", Description = "Bit 15 = Clock valid flag, Bit 14-0 = Bit 16-2 of CLKslave-CLKmaster")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Allow_Role_Switch", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "NA", Description = "0 = LOCAL_WILL_BE_MASTER, 1 = LOCAL_MAY_BE_A_MASTER, 2-FF = Reserved.")]
        public bool CreateConnection(out String errorMessage, string BluetoothAddress, int PacketTypeMask, byte Page_Scan_Repetition_Mode, int Clock_Offset, byte Allow_Role_Switch)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.CreateConnection(BluetoothAddress, PacketTypeMask, Page_Scan_Repetition_Mode, Clock_Offset, Allow_Role_Switch);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "HCICreateConnection()");
                return false;
            }
        }

        /// <summary>
        /// Disconnects by numeric handle. Reason is a byte, so the default 13 arrives as 0x0D. A
        /// handle text from Get_ConnectionHandle must be converted to int before it is passed here.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends HCI Disconnect connection command. Connection handle is required as an input of this test. Connection handle can be queried using GetConnectionHandle() test")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Connect_Handle", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "1", UnitOfMeasure = "NA", Description = "Connection_Handle to be used to identify a connection.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Reason", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "13", UnitOfMeasure = "NA", Description = "Reason to disconnect connection.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public bool DisconnectConnection(out String errorMessage, int Connect_Handle, byte Reason)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.DisconnectConnection(Connect_Handle, Reason);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "DisconnectConnection()");
                return false;
            }
        }

        /// <summary>
        /// Answers an incoming connection from the given address. Role is passed as a single byte
        /// with the meanings listed in the attribute.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends HCI Accept Connection Request")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "BluetoothAddress", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "00,00,00,00,00,00", UnitOfMeasure = "NA", Description = "BD_ADDR of the Device to be connected.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Role", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "NA", Description = "0 = Become the Master for this connection. The LM will perform the role switch. 1 = Remain the Slave for this connection. The LM will NOT perform the role switch.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public bool AcceptConnectionRequest(out String errorMessage, string BluetoothAddress, byte Role)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.AcceptConnectionRequest(BluetoothAddress, Role);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "AcceptConnectionRequest()");
                return false;
            }
        }

        /// <summary>
        /// Sets up a synchronous connection on an existing handle. The bandwidth, latency and voice
        /// values pass through as decimal ints, so the default Voice_Setting "588" reaches
        /// dutInterface as 588, not 0x588. Only Packet_Type is parsed as hex.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends SetupSynchronousConnection HCI command with various input parameters")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Connection_Handle", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", Description = "Connection_Handle to be used to identify a connection.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Transmit_Bandwidth", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "8000", UnitOfMeasure = "NA", Description = "Transmit bandwidth in octets per second.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Receive_Bandwidth", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "8000", UnitOfMeasure = "NA", Description = "Receive bandwidth in octets per second.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Max_Latency", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "7", UnitOfMeasure = "NA", Description = "This is a value in milliseconds representing the upper limit of the sum of the synchronous interval, and the size of the eSCO window, where the eSCO window is the reserved slots plus the retransmission window.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Voice_Setting", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "588", UnitOfMeasure = "NA", Description = "This is a value controls all the various settings for voice connections.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Retransmission_Effort", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "1", UnitOfMeasure = "NA", Description = "0x00 = No retransmissions, 0x01 = At least one retransmission, optimize for power consumption. 0x02 = At least one retransmission, optimize for link quality, 0xFF = Don't care, 0x03 to 0xFE = Reserved")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Packet_Type", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "3F", UnitOfMeasure = "NA", Description = "0x0001 = HV1 may be used. 0x0002 = HV2 may be used. 0x0004 = HV3 may be used. 0x0008 = EV3 may be used. 0x0010 = EV4 may be used. 0x0020 = EV5 may be used. 0x0040 = 2-EV3 may not be used. 0x0080 = 3-EV3 may not be used. 0x0100 = 2-V5 may not be used. 0x0200 = 3-EV5 may not be used. 0x0400 = Reserved for future use. 0x0800 = Reserved for future use. 0x1000 = Reserved for future use. 0x2000 = Reserved for future. use0x4000 = Reserved for future use. 0x8000 = Reserved for future use.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public bool SetupSynchronousConnection(out String errorMessage, int Connection_Handle, int Transmit_Bandwidth, int Receive_Bandwidth, int Max_Latency, int Voice_Setting, byte Retransmission_Effort, string Packet_Type)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // Packet_Type is read as hex, as in ChangeConnectionPacketType. The default "3F"
                // allows HV1, HV2, HV3, EV3, EV4 and EV5 and leaves every EDR type allowed.
                int packetTypeInt = Convert.ToInt32(Packet_Type, 16);
                // The arguments follow the order of the method's own parameters, with the parsed
                // packet type last.
                dutInterface.SetupSynchronousConnection(Connection_Handle, Transmit_Bandwidth, Receive_Bandwidth, Max_Latency, Voice_Setting, Retransmission_Effort, packetTypeInt);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "SetupSynchronousConnection()");
                return false;
            }
        }

        /// <summary>
        /// Changes the packet types allowed on a connection. Packet_Type is hex text and is
        /// converted to int before the call.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends ChangeConnectionPacketType HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Connection_Handle", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", Description = "Connection_Handle to be used to identify a connection.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Packet_Type", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "CC18", UnitOfMeasure = "NA", Description = "Packet type to be used.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public bool ChangeConnectionPacketType(out String errorMessage, int Connection_Handle, string Packet_Type)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // Convert.ToInt32 with base 16 turns "CC18" into 52248. It also accepts a leading
                // 0x, so "0xCC18" gives the same value. Text that is not hex, or that is longer
                // than eight digits, throws and ends in the catch.
                int packetTypeInt = Convert.ToInt32(Packet_Type, 16);
                dutInterface.ChangeConnectionPacketType(Connection_Handle, packetTypeInt);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "ChangeConnectionPacketType()");
                return false;
            }
        }

        /// <summary>
        /// Asks dutInterface to put a connection into sniff mode with four int settings, which are
        /// passed unchanged. The even-value and range rules in the attributes are not checked here.
        /// Values such as 2047 or 0x10000 reach dutInterface as they are.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends enables sniff mode to existing ACL connection. If connection fails to enter sniff mode test will fail")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Connection_Handle", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", Description = "Connection_Handle to be used to identify a connection.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Sniff_Max_Interval", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "2048", UnitOfMeasure = "NA", Description = "0x0002 to 0xFFFE; only even values are valid.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Sniff_Min_Interval", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "2048", UnitOfMeasure = "NA", Description = "0x0002 to 0xFFFE; only even values are valid.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Sniff_Attempt", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "8", UnitOfMeasure = "NA", Description = "Number of Baseband receive slots for sniff attempt.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Sniff_Timeout", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "1", UnitOfMeasure = "NA", Description = "Number of Baseband receive slots for sniff timeout.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool SniffMode(out String errorMessage, int Connection_Handle, int Sniff_Max_Interval, int Sniff_Min_Interval, int Sniff_Attempt, int Sniff_Timeout)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // Sniff_Max_Interval comes before Sniff_Min_Interval, and Sniff_Attempt before
                // Sniff_Timeout, matching the parameter order above.
                dutInterface.SniffMode(Connection_Handle, Sniff_Max_Interval, Sniff_Min_Interval, Sniff_Attempt, Sniff_Timeout);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "SniffMode()");
                return false;
            }
        }

        /// <summary>
        /// Takes the given connection out of sniff mode. Only the handle is sent, so the sniff
        /// settings used to enter the mode play no part here.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test exits sniff mode from an existing connection")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Connection_Handle", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", Description = "Connection_Handle to be used to identify a connection.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool ExitSniffMode(out String errorMessage, int Connection_Handle)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.ExitSniffMode(Connection_Handle);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "ExitSniffMode()");
                return false;
            }
        }

        /// <summary>
        /// Writes the link policy for one connection. The policy arrives as hex text, which lets
        /// the caller type the bit mask directly.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends WriteLinkPolicySettings HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Connection_Handle", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", Description = "Connection_Handle to be used to identify a connection.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Link_Policy_Settings", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "F", UnitOfMeasure = "NA", Description = "Link Policy settings, 0000 = Disable_All_LM_Modes_Default, 0001 = Enable_Role_Switch, 0002 = Enable_Hold_Mode, 0004 = Enable_Sniff_Mode, 0008 = Enable_Park_State, 0010-8000 = Reserved_for_future_use.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool WriteLinkPolicySettings(out String errorMessage, int Connection_Handle, string Link_Policy_Settings)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // The default "F" becomes 15, that is bits 0x1, 0x2, 0x4 and 0x8 together. "5"
                // would be 0x1 and 0x4 only. Text that is not hex throws before anything is
                // written.
                int linkPolicy = Convert.ToInt32(Link_Policy_Settings, 16);
                dutInterface.WriteLinkPolicySettings(Connection_Handle, linkPolicy);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "WriteLinkPolicySettings()");
                return false;
            }
        }

        /// <summary>
        /// Resets the controller through dutInterface.HCIReset. Anything set earlier with the write
        /// tests in this class, such as scan enable, event mask or inquiry mode, may need to be
        /// sent again afterwards.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends HCI reset HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool RESET(out String errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.HCIReset();
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "HCIRESET()");
                return false;
            }
        }

        /// <summary>
        /// Clears all event filters on the device with a single call that takes no arguments.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends SetEventFilterClearAll HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public Boolean SetEventFilterClearAll(out String errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.SetEventFilterClearAll();
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "SetEventFilterClearAll()");
                return false;
            }
        }

        /// <summary>
        /// Sets an inquiry-result event filter. The condition type goes in as a byte. ConditionList
        /// stays a raw comma-separated string for dutInterface to split, so the count the attribute
        /// asks for (none for type 0, six values for types 1 and 2) is not checked here.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends SetEventFilterInquiryResult HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Inquiry_Result_Filter_Condition_Type", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "NA", Description = "Filter condition type.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "ConditionList", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "", UnitOfMeasure = "NA", Description = "if condition type = 0, condition list has no value, if condition = 1 or 2, condition list passes 6 values, seperated by coma.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public Boolean SetEventFilterInquiryResult(out String errorMessage, byte Inquiry_Result_Filter_Condition_Type, String ConditionList)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // No parsing happens at this level. A malformed ConditionList can only fail inside
                // dutInterface, and that failure surfaces as an exception caught below.
                dutInterface.SetEventFilterInquiryResult(Inquiry_Result_Filter_Condition_Type, ConditionList);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "SetEventFilterInquiryResult()");
                return false;
            }
        }

        /// <summary>
        /// Sets a connection-setup event filter in the same way as the inquiry-result filter. The
        /// condition type is a byte, and the condition list is raw text passed on unchanged.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends SetEventFilterConnectionSetup HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Connection_Setup_Filter_Condition_Type", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "NA", Description = "Filter condition type.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "ConditionList", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "NA", Description = "if condition type = 0, condition list passes 1 value, if condition = 1 or 2, condition list passes 7 values, seperated by coma.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "",
      IOType = ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public Boolean SetEventFilterConnectionSetup(out String errorMessage, byte Connection_Setup_Filter_Condition_Type, String ConditionList)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.SetEventFilterConnectionSetup(Connection_Setup_Filter_Condition_Type, ConditionList);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "SetEventFilterConnectionSetup()");
                return false;
            }
        }

        /// <summary>
        /// Writes the scan enable value as a single byte. The default 3 asks for inquiry scan and
        /// page scan together, according to the attribute's table.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends WriteScanEnable HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "scanEnable", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", DefaultValue = "3", Description = "0 = NO_SCANS_ENABLED, 1 = INQUIRY_SCAN_ENABLED, 2 = PAGE_SCAN_ENABLED, 3 = BOTH_SCANS_ENABLED, 4-FF = RESERVED")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool WriteScanEnable(out String errorMessage, byte scanEnable)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.WriteScanenable(scanEnable);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "WriteScanEnable()");
                return false;
            }
        }

        /// <summary>
        /// Writes the event mask from hex text. Parsing into a 64-bit unsigned value lets the full
        /// default of sixteen F digits fit.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends SetEventMask HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "EventMask", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", DefaultValue = "FFFFFFFFFFFFFFFF", Description = "Event Mask, hex value")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool SetEventMask(out String errorMessage, string EventMask)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // "FFFFFFFFFFFFFFFF" becomes 18446744073709551615, the largest ulong. A
                // seventeenth digit overflows and throws, and the mask is then never sent.
                ulong eventMask = Convert.ToUInt64(EventMask, 16);
                dutInterface.SetEventMask(eventMask);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "SetEventMask()");
                return false;
            }
        }

        /// <summary>
        /// Writes the hold mode activity byte. The attribute lists single flags 0x01, 0x02 and
        /// 0x04, and the byte can carry any combination of them, for example 3 for the first two.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends WriteHoldModeActivity HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Hold_Mode_Activity", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", DefaultValue = "0", Description = "0x00 = Maintain current Power State. 0x01 = Suspend Page Scan. 0x02 = Suspend Inquiry Scan. 0x04 = Suspend Periodic Inquiries. 0x08-0xFF = Reserved for future use.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool WriteHoldModeActivity(out String errorMessage, byte Hold_Mode_Activity)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.WriteHoldModeActivity(Hold_Mode_Activity);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "WriteHoldModeActivity()");
                return false;
            }
        }

        /// <summary>
        /// Writes the authentication enable byte. Only 0 and 1 are described, but any byte value
        /// reaches dutInterface because nothing here limits the range.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends WriteAuthenticationEnable HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Authentication_Enable", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", DefaultValue = "0", Description = "0x00 = Authentication not required. 0x01 = Authentication required for all connections.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool WriteAuthenticationEnable(out String errorMessage, byte Authentication_Enable)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.WriteAuthenticationEnable(Authentication_Enable);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "WriteAuthenticationEnable()");
                return false;
            }
        }

        /// <summary>
        /// Writes the simple pairing mode byte through dutInterface. It is a single value with no
        /// parsing, so the method fails only if the interface is missing or the call throws.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends WriteSimplePairingMode HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Simple_Pairing_Mode", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", DefaultValue = "0", Description = "0x00 = Simple Pairing disabled. 0x01 = Simple pairing enabled.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool WriteSimplePairingMode(out String errorMessage, byte Simple_Pairing_Mode)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.WriteSimplePairingMode(Simple_Pairing_Mode);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "WriteSimplePairingMode()");
                return false;
            }
        }

        /// <summary>
        /// Writes the inquiry mode byte. This value controls the format of inquiry results, so it
        /// can change what InquiryWithResponse gets back from later inquiries.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends WriteInquiryMode HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Inquiry_Mode", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", DefaultValue = "0", Description = "0x00 = Standard Inquiry Result event format. 0x01 = Inquiry Result format with RSSI. 0x02 = Inquiry Result with RSSI format or Extended Inquiry Result format.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool WriteInquiryMode(out String errorMessage, byte Inquiry_Mode)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.WriteInquiryMode(Inquiry_Mode);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "WriteInquiryMode()");
                return false;
            }
        }

        /// <summary>
        /// Writes the inquiry scan type byte (0 standard, 1 interlaced) through dutInterface, with
        /// no local checks.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends WriteInquiryScanType HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Scan_Type", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", DefaultValue = "0", Description = "0x00 = Standard Scan. 0x01 = Interlaced Scan. ")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool WriteInquiryScanType(out String errorMessage, byte Scan_Type)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.WriteInquiryScanType(Scan_Type);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "WriteInquiryScanType()");
                return false;
            }
        }

        /// <summary>
        /// Writes the page scan type byte (0 standard, 1 interlaced) through dutInterface, with no
        /// local checks.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends WritePageScanType HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Page_Scan_Type", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, UnitOfMeasure = "NA", DefaultValue = "0", Description = "0x00 = Mandatory: Standard Scan. 0x01 = Optional: Interlaced Scan. ")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool WritePageScanType(out String errorMessage, byte Page_Scan_Type)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.WritePageScanType(Page_Scan_Type);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "WritePageScanType()");
                return false;
            }
        }

        /// <summary>
        /// Reads the voice setting as a string filled in by dutInterface. The text is returned as
        /// it comes, with no conversion here.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends ReadVoiceSetting HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Voice_Setting", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", DefaultValue = "", Description = "Voice Setting")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
       IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool ReadVoiceSetting(out String errorMessage, out String Voice_Setting)
        {
            errorMessage = "";
            // The empty string is what the caller sees on failure, because C# needs every out
            // value assigned before the catch can return.
            Voice_Setting = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.ReadVoiceSetting(out Voice_Setting);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "ReadVoiceSetting()");
                return false;
            }
        }

        /// <summary>
        /// Returns the controller's version information as one string built by dutInterface. The
        /// method name's spelling matches the dutInterface method it calls.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends ReadLocalVersionInfomation HCI command and get HW/SW version from the BT chip")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "VersionInfo", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", DefaultValue = "", Description = "Version infomation of the DUT")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool ReadLocalVersionInfomation(out String errorMessage, out String VersionInfo)
        {
            errorMessage = "";
            VersionInfo = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.ReadLocalVersionInfomation(out VersionInfo);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "ReadLocalVersionInfomation()");
                return false;
            }
        }

        /// <summary>
        /// Reads the device address as one hex string and also builds a comma-separated copy. That
        /// copy is in the same form as the BluetoothAddress input of CreateConnection and
        /// AcceptConnectionRequest, so it can be passed to them as it stands.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends ReadBDAddress HCI command and returns BT address of the device. This test returns BD address as string and also as comma separated BD address")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "BDAddress", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", DefaultValue = "", Description = "Bluetooth address of the DUT")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "BDAddressCommaSeparated", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", DefaultValue = "", Description = "Bluetooth address of the DUT comma separated")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public bool ReadBDAddress(out String errorMessage, out String BDAddress, out String BDAddressCommaSeparated)
        {
            errorMessage = "";
            BDAddress = "";
            // The comma-separated copy starts empty and grows two characters at a time in the loop
            // below.
            BDAddressCommaSeparated = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.ReadBDAddress(out BDAddress);

                // The loop takes two characters per step. For "001122334455" it reads "00", "11",
                // "22", "33", "44" and "55", at indexes 0 through 10. An address of odd length
                // makes the last Substring throw, which ends in the catch with false.
                for (int index = 0; index < BDAddress.Length; index = index+2)
                {
                    BDAddressCommaSeparated = BDAddressCommaSeparated + BDAddress.Substring(index, 2);
                    // A comma follows each pair that starts before index 10, which gives five
                    // commas for a 12-character address: "00,11,22,33,44,55". A longer input would
                    // leave the pairs after the sixth joined without commas.
                    if (index < 10)
                    {
                        BDAddressCommaSeparated = BDAddressCommaSeparated + ",";
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "ReadBDAddress()");
                return false;
            }
        }

        /// <summary>
        /// Reads the controller's buffer sizes into four out values. The synchronous packet length
        /// is a single byte, so it ranges from 0 to 255, while the other three are ints.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends ReadBufferSize HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "HC_ACL_Data_Packet_Length", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", DefaultValue = "", Description = "Maximum length (in octets) of the data portion of each HCI ACL Data Packet that the Controller is able to accept.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "HC_Synchronous_Data_Packet_Length", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "NA", Description = "Maximum length (in octets) of the data portion of each HCI Synchronous Data Packet that the Controller is able to accept.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "HC_Total_Num_ACL_Data_Packets", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "NA", Description = "Total number of HCI ACL Data Packets that can be stored in the data buffers of the Controller")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "HC_Total_Num_Synchronous_Data_Packets", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "NA", Description = "Total number of HCI Synchronous Data Packets that can be stored in the data buffers of the Controller.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool ReadBufferSize(out String errorMessage, out int HC_ACL_Data_Packet_Length, out Byte HC_Synchronous_Data_Packet_Length, out int HC_Total_Num_ACL_Data_Packets, out int HC_Total_Num_Synchronous_Data_Packets)
        {
            errorMessage = "";
            // Zeros are what the caller sees if the read fails. They are assigned here so that
            // every out value exists on the catch path.
            HC_ACL_Data_Packet_Length = 0;
            HC_Synchronous_Data_Packet_Length = 0;
            HC_Total_Num_ACL_Data_Packets = 0;
            HC_Total_Num_Synchronous_Data_Packets = 0;
            try
            {
                CheckForNullDUTInterface();
                dutInterface.ReadBufferSize(out HC_ACL_Data_Packet_Length, out HC_Synchronous_Data_Packet_Length, out HC_Total_Num_ACL_Data_Packets, out HC_Total_Num_Synchronous_Data_Packets);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "ReadBufferSize()");
                return false;
            }
        }

        /// <summary>
        /// Sends the host's buffer sizes. All four inputs are hex strings, unlike ReadBufferSize,
        /// which returns decimal numbers. A value read there must be converted to hex before it is
        /// fed back here.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends HostBufferSize HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Host_ACL_Data_Packet_Length", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "", UnitOfMeasure = "NA", Description = "Maximum length (in octets) of the data portion of each HCI ACL Data Packet that the Controller is able to accept.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Host_Synchronous_Data_Packet_Length", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "", UnitOfMeasure = "NA", Description = "Maximum length (in octets) of the data portion of each HCI Synchronous Data Packet that the Controller is able to accept.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Host_Total_Num_ACL_Data_Packets", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "", UnitOfMeasure = "NA", Description = "Total number of HCI ACL Data Packets that can be stored in the data buffers of the Controller")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Host_Total_Num_Synchronous_Data_Packets", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "", UnitOfMeasure = "NA", Description = "Total number of HCI Synchronous Data Packets that can be stored in the data buffers of the Controller.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool HostBufferSize(out String errorMessage, String Host_ACL_Data_Packet_Length, String Host_Synchronous_Data_Packet_Length, String Host_Total_Num_ACL_Data_Packets, String Host_Total_Num_Synchronous_Data_Packets)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // "3FD" becomes 1021, and "0x3FD" gives the same value because the base-16 parse
                // accepts that prefix. Text that is empty or not hex makes the parse throw, and no
                // command is sent.
                int hostACLDataPacketLength = Convert.ToInt32(Host_ACL_Data_Packet_Length, 16);
                // The synchronous length is parsed as a byte, so hex above FF, such as "100",
                // overflows and throws. That holds even though the three int values would accept
                // it.
                byte hostSynDataPacketLength = Convert.ToByte(Host_Synchronous_Data_Packet_Length, 16);
                int hostTotNumberACLDataPackets = Convert.ToInt32(Host_Total_Num_ACL_Data_Packets, 16);
                int hostTotNumberSynDataPackets = Convert.ToInt32(Host_Total_Num_Synchronous_Data_Packets, 16);
                dutInterface.HostBufferSize(hostACLDataPacketLength, hostSynDataPacketLength, hostTotNumberACLDataPackets, hostTotNumberSynDataPackets);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "HostBufferSize()");
                return false;
            }
        }

        /// <summary>
        /// Returns the local supported features as a string, exactly as dutInterface formats it. No
        /// bits are decoded here.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends ReadLocalSupportedFeatures HCI command and gets local supported features of the device under test")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "localSupportedFeatures", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", DefaultValue = "", Description = "Bit Mask List of LMP features.")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool ReadLocalSupportedFeatures(out String errorMessage, out String localSupportedFeatures)
        {
            errorMessage = "";
            localSupportedFeatures = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.ReadLocalSupportedFeatures(out localSupportedFeatures);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "ReadLocalSupportedFeatures()");
                return false;
            }
        }

        /// <summary>
        /// Sends the command that enables device-under-test mode, with no parameters. Success means
        /// only that dutInterface did not throw.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends Enable test mode HCI command")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool EnableDeviceUnderTestMode(out String errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.EnableDeviceUnderTestMode();
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "EnableDeviceUnderTestMode()");
                return false;
            }
        }

        /// <summary>
        /// Adds a SCO link on top of an existing ACL handle. Packet_Type is a decimal int, so the
        /// default 128 is 0x0080. To choose 0x0020 the caller must type 32, not 20.
        /// </summary>
        [QTMDotNetKernelInterface.QTMTest(Description = "This test sends AddSCoConnection command. This test requires ACL connection handle")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Connection_Handle", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, UnitOfMeasure = "NA", Description = "Connection Handle for the ACL connection being used to create an SCO connection.Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "Packet_Type", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL,
        IOType = QTMDotNetKernelInterface.ParameterIOType.Input, DefaultValue = "128", UnitOfMeasure = "NA", Description = "0x0020 = HV1, 0x0040 = HV2, 0x0080 = HV3")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", Description = "error message from test")]
        public bool AddScoConnection(out String errorMessage, int Connection_Handle, int Packet_Type)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.AddScoConnection(Connection_Handle, Packet_Type);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "AddScoConnection()");
                return false;
            }
        }
        #endregion

        #region BTUtilityCommands

        /// <summary>
        /// Returns true only when the string holds one or more hex digits in either case and
        /// nothing else. An empty string fails the match. A null string makes Regex.IsMatch throw,
        /// which the calling tests catch.
        /// </summary>
        private Boolean ConfirmHex(String hexString)
        {
            // The ^ and $ anchors make the whole string match. "12G4" is rejected even though it
            // starts with hex digits.
            Regex regEx = new Regex("^[0-9A-F]+$", RegexOptions.IgnoreCase);
            return regEx.IsMatch(hexString);
        }

        /// <summary>
        /// Removes one leading 0x or 0X so that the length and hex checks see only the digits. For
        /// example, "0x000123ac" becomes "000123ac". Other strings come back unchanged.
        /// </summary>
        private String ConfirmStart_0X(String hexString)
        {
            // The prefix is removed only when something follows it. "0x" by itself is left as it
            // is, and ConfirmHex then rejects it because of the x. Only the first prefix goes, so
            // "0x0x12" becomes "0x12", which also fails the hex check.
            if (hexString.Length > 2 && hexString.Substring(0, 2).ToUpper() == "0X")
            {
                hexString = hexString.Substring(2, hexString.Length - 2);
            }
            return hexString;
        }

        /// <summary>
        /// Writes Data at Address through dutInterface. Both values are hex text of at most eight
        /// digits after any 0x is removed, and PokeType chooses the access width. Shorter values
        /// such as "1" pass and are handed on without padding.
        /// </summary>
        [QTMTest(Description = "This test sends vendor specific poke command")]
        [QTMParameter(ArgumentName = "Address", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "000123ac", UnitOfMeasure = "NA", Description = "4 byte address in hex example: 000123ac")]
        [QTMParameter(ArgumentName = "Data", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "11223344", UnitOfMeasure = "NA", Description = "4 byte data in hex example: 11223344")]
        [QTMParameter(ArgumentName = "PokeType", DisplayHint = DisplayHints.ENUM_LIST,
        IOType = ParameterIOType.Input, DefaultValue = "Poke32", UnitOfMeasure = "NA", Description = "poke type options = Poke8, Poke16 and Poke32")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, Description = "error message from test")]
        public Boolean Poke(String Address, String Data, PokeOptions PokeType, out String errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // The prefix is removed before the checks, so "0x000123ac" is ten characters typed
                // but counts as eight and passes.
                Address = ConfirmStart_0X(Address);
                Data = ConfirmStart_0X(Data);

                // Address gets its hex check before its length check. For an address that is both
                // too long and not hex, the hex message is the one reported.
                if (ConfirmHex(Address) == false)
                {
                    throw new BTException("Address contains invalid hex characters");
                }
                // Eight hex digits are four bytes. A ninth digit is rejected here before anything
                // reaches the device.
                if (Address.Length > 8)
                {
                    throw new BTException("Invalid length of Address field");
                }
                if (Data.Length > 8)
                {
                    throw new BTException("Invalid length of Data field");
                }
                if (ConfirmHex(Data) == false)
                {
                    throw new BTException("Data contains invalid hex characters");
                }
                // The call is reached only after all four checks pass, so a rejected input never
                // produces a write on the device.
                dutInterface.Poke(Address, Data, PokeType);
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "Poke()");
                return false;
            }
            // The success return follows the try block, so it runs only when the catch has not
            // already returned false.
            return true;
        }

        /// <summary>
        /// Reads from Address at the width given by PeekType. dutInterface fills both outputs, the
        /// hex text and its decimal int, and this method does not cross-check them.
        /// </summary>
        [QTMTest(Description = "This test sends vendor specific Peek HCI command")]
        [QTMParameter(ArgumentName = "Address", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "000123ac", UnitOfMeasure = "NA", Description = "4 byte address in hex example: 000123ac")]
        [QTMParameter(ArgumentName = "PeekType", DisplayHint = DisplayHints.ENUM_LIST,
        IOType = ParameterIOType.Input, DefaultValue = "Peek32", UnitOfMeasure = "NA", Description = "peek type options = Peek8, Peek16 and Peek32")]
        [QTMParameter(ArgumentName = "PeekValueHex", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "NA", Description = "Peek value in hex")]
        [QTMParameter(ArgumentName = "PeekValue", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "NA", Description = "Peek value in decimal")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, Description = "error message from test")]
        public Boolean Peek(String Address, PeekOptions PeekType, out String PeekValueHex, out int PeekValue, out String errorMessage)
        {
            errorMessage = "";
            PeekValueHex = "";
            PeekValue = 0;
            try
            {
                CheckForNullDUTInterface();
                Address = ConfirmStart_0X(Address);
                // Here the length is checked before the hex content, the reverse of Poke. A
                // nine-character non-hex address reports the length error.
                if (Address.Length > 8)
                {
                    throw new BTException("Invalid length of Address field");
                }
                if (ConfirmHex(Address) == false)
                {
                    throw new BTException("Address contains invalid hex characters");
                }
                // The argument order differs from the method signature: the address, then the hex
                // output, then the peek type, then the int output.
                dutInterface.Peek(Address, out PeekValueHex, PeekType, out PeekValue);
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "Peek()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes one data byte to a two-byte SSBI address. The rules match Poke with smaller
        /// limits: at most four hex digits of address and two of data once any 0x is removed.
        /// </summary>
        [QTMTest(Description = "This test sends vendor specific SSBI write HCI command")]
        [QTMParameter(ArgumentName = "Address", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0000", UnitOfMeasure = "NA", Description = "2 byte address in hex example: 0000")]
        [QTMParameter(ArgumentName = "Data", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "C0", UnitOfMeasure = "NA", Description = "1 byte data in hex example: C0")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, Description = "error message from test")]
        public Boolean SSBI_Write(String Address, String Data, out String errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                Address = ConfirmStart_0X(Address);
                Data = ConfirmStart_0X(Data);

                if (ConfirmHex(Address) == false)
                {
                    throw new BTException("Address contains invalid hex characters");
                }
                // Four hex digits is the two-byte limit. "0x0000" passes because its prefix was
                // removed above.
                if (Address.Length > 4)
                {
                    throw new BTException("Invalid length of Address field");
                }
                // Two hex digits is the one-byte limit. "C0" passes, while "1C0" is rejected
                // before the write.
                if (Data.Length > 2)
                {
                    throw new BTException("Invalid length of Data field");
                }
                if (ConfirmHex(Data) == false)
                {
                    throw new BTException("Data contains invalid hex characters");
                }
                dutInterface.SSBI_Write(Address, Data);
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "SSBI_Write()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads from a two-byte SSBI address and returns hex and decimal outputs that dutInterface
        /// fills. The address is checked for length first and then for hex content, the same order
        /// Peek uses.
        /// </summary>
        [QTMTest(Description = "This test sends vendor specific SSBI read HCI command")]
        [QTMParameter(ArgumentName = "Address", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0000", UnitOfMeasure = "NA", Description = "2 byte address in hex example: 0000")]
        [QTMParameter(ArgumentName = "PeekValueHex", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "NA", Description = "Peek value in hex")]
        [QTMParameter(ArgumentName = "PeekValue", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Output, DefaultValue = "", UnitOfMeasure = "NA", Description = "Peek value in decimal")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, Description = "error message from test")]
        public Boolean SSBI_Read(String Address, out String PeekValueHex, out int PeekValue, out String errorMessage)
        {
            errorMessage = "";
            PeekValueHex = "";
            PeekValue = 0;
            try
            {
                CheckForNullDUTInterface();
                Address = ConfirmStart_0X(Address);
                if (Address.Length > 4)
                {
                    throw new BTException("Invalid length of Address field");
                }
                if (ConfirmHex(Address) == false)
                {
                    throw new BTException("Address contains invalid hex characters");
                }
                dutInterface.SSBI_Read(Address, out PeekValueHex, out PeekValue);
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "SSBI_Read()");
                return false;
            }
            return true;
        }

        #endregion

        #region BT4.0 Commands

        /// <summary>
        /// Creates an LE connection from twelve values passed through unchanged. Ranges and unit
        /// multipliers described in the attributes, such as scan window ≤ scan interval, are not
        /// enforced here. A reversed pair reaches dutInterface as given.
        /// </summary>
        [QTMTest(Description = "This test creates LE connection with various input parameters. This test checks and waits for LE connection complete event")]
        [QTMParameter(ArgumentName = "LeScanInterval", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0020", UnitOfMeasure = "Seconds", Description = "This is defined as the time interval from when the Controller started its last LE scan until it begins the subsequent LE scan. Range: 0x0004 to 0x4000, Time = N * 0.625 msec, Time Range: 2.5 msec to 10240 msec")]
        [QTMParameter(ArgumentName = "LeScanWindow", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0020", UnitOfMeasure = "Seconds", Description = "Amount of time for the duration of the LE scan. LE_Scan_Window shall be less than or equal to LE_Scan_Interval, Range: 0x0004 to 0x4000, Time = N * 0.625 msec, Time Range: 2.5 msec to 10.24 seconds")]
        [QTMParameter(ArgumentName = "InitiatorFilterPolicy", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "NA", Description = "0 = White_list_is_not_used_to_determine_which_advertiser_to_connect_Peer_Address_Type_and_Peer_Address_shall_be_used, 1 = White_list_is_used_to_determine_which_advertiser_to_connect_Peer_Address_Type_and_Peer_Address_shall_be_ignored")]
        [QTMParameter(ArgumentName = "PeerAddressType", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "NA", Description = "0 = Public_Device_Address, 1 = Random_Device_Address")]
        [QTMParameter(ArgumentName = "PeerAddress", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "00,00,00,00,00,00", UnitOfMeasure = "NA", Description = "Public Device Address or Random Device Address of the device to be connected")]
        [QTMParameter(ArgumentName = "OwnAddressType", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "NA", Description = "0 = Public_Device_Address, 1 = Random_Device_Address")]
        [QTMParameter(ArgumentName = "ConnIntervalMin", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0020", UnitOfMeasure = "NA", Description = "Minimum value for the connection event interval. This shall be less than or equal to Conn_Interval_Max. Range: 0x0006 to 0x0C80, Time = N * 1.25 msec, Time Range: 7.5 msec to 4 seconds. Reserved for future use (0x0000 0x0005 and 0x0C81 0xFFFF)")]
        [QTMParameter(ArgumentName = "ConnIntervalMax", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0020", UnitOfMeasure = "NA", Description = "Maximum value for the connection event interval. This shall be greater than or equal to Conn_Interval_Min. Range: 0x0006 to 0x0C80, Time = N * 1.25 msec, Time Range: 7.5 msec to 4 seconds. Reserved for future use (0x0000 0x0005 and 0x0C81 0xFFFF)")]
        [QTMParameter(ArgumentName = "ConnLatency", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "NA", Description = "Slave latency for the connection in number of connection events")]
        [QTMParameter(ArgumentName = "SupervisionTimeout", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "1000", UnitOfMeasure = "NA", Description = "Supervision timeout for the LE Link. See BT Specification (Supervision Timeout Section). Range: 0x000A to 0x0C80, Time = N * 10 msec, Time Range: 100 msec to 32 seconds. Reserved for future use (0x0000 - 0x0009 and 0x0C81 - 0xFFFF)")]
        [QTMParameter(ArgumentName = "MinimumCeLength", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "NA", Description = "Information parameter about the minimum length of connection event needed for this LE connection. Range: 0x0000 - 0xFFFF, Time = N * 0.625 msec")]
        [QTMParameter(ArgumentName = "MaximumCeLength", DisplayHint = DisplayHints.NORMAL,
        IOType = ParameterIOType.Input, DefaultValue = "0", UnitOfMeasure = "NA", Description = "Information parameter about the maximum length of connection event needed for this LE connection. Range: 0x0000 0xFFFF, Time = N * 0.625 msec")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public Boolean CreateLEConnection(out String errorMessage, uint LeScanInterval, uint LeScanWindow, uint InitiatorFilterPolicy, uint PeerAddressType, String PeerAddress, uint OwnAddressType, uint ConnIntervalMin, uint ConnIntervalMax, uint ConnLatency, uint SupervisionTimeout, uint MinimumCeLength, uint MaximumCeLength)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // The argument list follows the parameter order exactly, minus errorMessage.
                // Adding or reordering a parameter means changing both the signature and this
                // call.
                dutInterface.CreateLEConnection(LeScanInterval, LeScanWindow, InitiatorFilterPolicy, PeerAddressType, PeerAddress, OwnAddressType, ConnIntervalMin, ConnIntervalMax, ConnLatency, SupervisionTimeout, MinimumCeLength, MaximumCeLength);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "CreateLEConnection()");
                return false;
            }
        }

        
        /// <summary>
        /// Turns LE advertising on or off with a single bool passed straight to dutInterface.
        /// </summary>
        [QTMTest(Description = "This test is used to request the controller to start or stop advertising.")]
        [QTMParameter(ArgumentName = "Enable", DisplayHint = (DisplayHints)12288,
        IOType = ParameterIOType.Input, DefaultValue = "True", UnitOfMeasure = "NA", Description = "True = Enables advertise, False = Disable advertise")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public Boolean LESetAdvertiseEnabled(out String errorMessage, bool Enable)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.LESetAdvertiseEnabled(Enable);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "LESetAdvertiseEnabled()");
                return false;
            }
        }

        #endregion

        #region Gemini

        /// <summary>
        /// Passes only the file name to dutInterface.SendACLPacketsFromFile. Opening the file,
        /// chunking it into packets and choosing the buffer size all happen there. A missing file
        /// can only fail inside that call, where the catch turns it into false.
        /// </summary>
        [QTMTest(Description = "This test reads the user specified file and sends ACL packets based on maximum buffer size")]
        [QTMParameter(ArgumentName = "filename", DisplayHint = DisplayHints.FILE, DefaultValue = "C:\\Sample.txt",
        IOType = ParameterIOType.Input, UnitOfMeasure = "NA", Description = "File name and location used for sending ACL packets")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public Boolean ACL_SendACLPacketsFromFile(out String errorMessage, String filename)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.SendACLPacketsFromFile(filename);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "ACL_SendACLPacketsFromFile()");
                return false;
            }
        }

        /// <summary>
        /// Like ACL_SendACLPacketsFromFile, it passes only the file name, here to
        /// dutInterface.SendFileTransfer. The two tests differ only in which interface method
        /// receives it.
        /// </summary>
        [QTMTest(Description = "This test reads the user specified file and sends file packets based on maximum buffer size")]
        [QTMParameter(ArgumentName = "filename", DisplayHint = DisplayHints.FILE, DefaultValue = "C:\\Sample.txt",
        IOType = ParameterIOType.Input, UnitOfMeasure = "NA", Description = "File name and location used for sending ACL packets")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = QTMDotNetKernelInterface.DisplayHints.NORMAL, DefaultValue = "",
      IOType = QTMDotNetKernelInterface.ParameterIOType.Output, UnitOfMeasure = "NA", UpperLimit = "NA", LowerLimit = "NA", Description = "error message from test")]
        public Boolean ACLFileTransfer(out String errorMessage, String filename)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                dutInterface.SendFileTransfer(filename);
                return true;
            }
            catch (Exception exception)
            {
                BT_Log_Control.SetAndPrintExceptionError(out errorMessage, exception, "ACLFileTransfer()");
                return false;
            }
        }

        #endregion
    }
}
