/*
 * Exposes device-under-test operations as QTM test methods: MLME reset, Bluetooth HCI commands,
 * test-mode enable and end, Tx and Rx test requests, NVM download, memory poke and peek, and
 * interface selection. Every test method follows the same shape. It clears errorMessage, runs the
 * inherited CheckForNullDUTInterface, passes its arguments to Common.dutInterface and returns
 * true. Exceptions are caught rather than thrown. In most methods the message is copied into
 * errorMessage, the exception is logged through WPANQSPRLogger and the method returns false. Poke
 * and peek first normalize their hex text with the two private helpers at the end, then check it
 * before anything reaches the interface.
 */
using System;
using System.Linq;
using RALNOZA.QTMDotNetKernelInterface;
using System.Text.RegularExpressions;
using System.IO;

namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    /// <summary>
    /// CheckForNullDUTInterface comes from the WPAN15p4DUT_Common base. The QTMTest and
    /// QTMParameter attributes on each public method declare the names, defaults and input or
    /// output direction the test host uses to call it.
    /// </summary>
    [QTMTestClass]
    public class DUTWrapper : WPAN15p4DUT_Common
    {

        #region General tests

        [QTMTest(Description = "This test sends MLME Reset Request")]
        [QTMParameter(ArgumentName = "resetPIBAttributes", DisplayHint = DisplayHints.NORMAL, DefaultValue = "2", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Options 0, 1 ,2")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", UnitOfMeasure = "NA", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool DUT_MLME_RESET_REQUEST(uint resetPIBAttributes, out string errorMessage)
        {
            // An out parameter must be assigned on every path, and the success path never touches
            // errorMessage again, so an empty string is what the caller sees when the call worked.
            errorMessage = "";
            try
            {
                // The inherited check runs before any interface call, so anything it throws ends
                // in the catch below like any other failure and the interface is never called.
                CheckForNullDUTInterface();
                // resetPIBAttributes is passed through unchecked, so the 0, 1 and 2 options named
                // in the parameter description are not enforced here.
                Common.dutInterface.MLMEReset(resetPIBAttributes);
                return true;
            }
            catch (Exception ex)
            {
                // The failure is reported only through the false return value and errorMessage and
                // is not rethrown, so the test host gets text instead of an exception.
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
        }

        [QTMTest(Description = "This test sends BT HCI Reset command")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", UnitOfMeasure = "NA", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool BTDUT_Send_HCI_RESET(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // These are the same four bytes that BTDUT_Send_HCI_Command produces from its
                // default input, so both methods send identical data with default settings.
                byte[] data = { 0x01, 0x03, 0x0C, 0x00 };//HCI Reset
                Common.dutInterface.SendBTCommands(data);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
        }
        [QTMTest(Description = "This test sends BT command using raw bytes")]
        [QTMParameter(ArgumentName = "HCICommand", DisplayHint = DisplayHints.NORMAL, DefaultValue = "01,03,0C,00", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Comma separated HCI command, example for HCI Reset = 01,03,0C,00")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool BTDUT_Send_HCI_Command(string HCICommand, out string errorMessage)
        {
            errorMessage = "";

            string[] strArray;
            Byte[] byteArray;

            try
            {
                CheckForNullDUTInterface();
                // Example: the default "01,03,0C,00" splits into four strings that parse to 0x01,
                // 0x03, 0x0C and 0x00, giving a four-byte array that is sent in the order given.
                strArray = HCICommand.Split(',');
                byteArray = new byte[strArray.Length];
                for (int i = 0; i < strArray.Length; i++)
                {
                    // HexNumber allows surrounding whitespace but no 0x prefix. An empty piece
                    // from a doubled or trailing comma throws FormatException, and a value above
                    // FF throws OverflowException. In either case the command is dropped before
                    // anything is sent.
                    byteArray[i] = Byte.Parse(strArray[i], System.Globalization.NumberStyles.HexNumber);
                }
                Common.dutInterface.SendBTCommands(byteArray);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
        }

        [QTMTest(Description = "This test sends VS DUT Enable Request")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", UnitOfMeasure = "NA", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool DUT_VS_EnableTestMode(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                Common.dutInterface.EnableTestMode();
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
        }
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", UnitOfMeasure = "NA", IOType = ParameterIOType.Output, Description = "error message from test")]
        [QTMTest(Description = "This test sends VS DUT End Test Request. This test will stop Tx and Rx mode")]
        public bool DUT_VS_EndTest(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                Common.dutInterface.SendEndTestCommand();
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
        }

        [QTMTest(Description = "This test sends VS DUT Tx Test Request with various parameters")]
        [QTMParameter(ArgumentName = "Mode", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "BURST_MOD_DATA", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "WPAN Mode type (enum options)")]
        [QTMParameter(ArgumentName = "PowerLevel", DisplayHint = DisplayHints.NORMAL, DefaultValue = "15", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Power level 0 to 15")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "WPAN_15p4_QPSK_ALL_1", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "WPAN 15p4 packet type (enum options)")]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.NORMAL, DefaultValue = "11", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Tx Channel (11-26)")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", UnitOfMeasure = "NA", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool DUT_VS_TxTest(
            int TxChannel,
            WPAN_15p4_PacketType PacketType,
            byte PowerLevel,
            WPAN_15p4_TxRxMode Mode,
            out string errorMessage)
        {
            errorMessage = "";

            try
            {


                CheckForNullDUTInterface();
                // Channel, packet type, power level and mode go straight to the interface. The 11
                // to 26 channel range and the 0 to 15 power range in the descriptions are not
                // checked here, and PowerLevel as a byte can carry up to 255.
                Common.dutInterface.VS_TxTestRequest(TxChannel, PacketType, PowerLevel, Mode);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
        }

        [QTMTest(Description = "This test sends VS DUT Rx Test Request with various parameters")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "WPAN_15p4_QPSK_ALL_1", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "WPAN 15p4 packet type (enum options)")]
        [QTMParameter(ArgumentName = "PayloadLength", DisplayHint = DisplayHints.NORMAL, DefaultValue = "20", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Payload length in decimal")]
        [QTMParameter(ArgumentName = "FlagType", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "PHR_CRC", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "WPAN 15p4 RX Burst flag type (enum options)")]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.NORMAL, DefaultValue = "11", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Tx Channel (11-26)")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", UnitOfMeasure = "NA", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool DUT_VS_RxTest(
            int RxChannel,
            WPAN_15p4_PacketType PacketType,
            int PayloadLength,
            RxBurstFlagOptions FlagType,
            out string errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // PayloadLength is an int passed on unchecked, so zero or negative values reach
                // the interface exactly as given.
                Common.dutInterface.VS_RxTestRequest(RxChannel, PacketType, PayloadLength, FlagType);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
        }

        [QTMTest(Description = "This test downloads NVM file. \r\n<b>NOTE:</b> NVM download does not work in Test mode. To come out of test mode send MLME Reset command with Reset PIB enabled")]
        [QTMParameter(ArgumentName = "NVMFilename", DisplayHint = DisplayHints.FILE, DefaultValue = "", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Location of NVM file name")]
        [QTMParameter(ArgumentName = "skipResponses", DisplayHint = DisplayHints.CHECK, DefaultValue = "No", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Skip responses while downloading NVM file")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", UnitOfMeasure = "NA", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool DUT_DownloadNVM(string NVMFilename, bool skipResponses, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // File.Exists also returns false for a null or empty path and for a path the
                // caller cannot access, so all of these produce the same not-found message. The
                // interface check runs first, so a missing interface is the error reported when
                // both apply.
                if (!File.Exists(NVMFilename))
                {
                    throw new WPAN_15p4Exception("Failed to find NVM file at specified location");
                }
                Common.dutInterface.Load_NVMFile(NVMFilename, skipResponses);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
        }
        #endregion
        
        #region  Poke/Peek

        [QSPRTestInternal]
        [QTMTest(Description = "This test sends VS Poke request with various parameters")]
        [QTMParameter(ArgumentName = "Address", DisplayHint = DisplayHints.NORMAL, DefaultValue = "40201120", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "4 byte address in hex example: 40201120")]
        [QTMParameter(ArgumentName = "Data", DisplayHint = DisplayHints.NORMAL, DefaultValue = "11223344", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "4 byte data in hex example: 11223344")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool DUT_VS_Poke(
            string Address,
            string Data,
            out string errorMessage)
        {
            errorMessage = "";

            try
            {
                CheckForNullDUTInterface();
                // An optional 0x or 0X prefix is stripped before validation, so "0x40201120" and
                // "40201120" send the same Address text.
                Address = ConfirmStart_0X(Address);
                Data = ConfirmStart_0X(Data);

                // Address is checked for hex digits before length, while Data below is checked for
                // length first. Both orders reject the same inputs, but the order decides which
                // message is reported when a value fails both checks.
                if (!ConfirmHex(Address))
                {
                    throw new WPAN_15p4Exception(("Address contains invalid hex characters"));
                }

                // Length counts characters after prefix removal, so at most eight hex digits (four
                // bytes) pass. "0x123456789" leaves nine characters and is rejected. Shorter text
                // such as "1120" passes and is handed to Poke without padding.
                if (Address.Length > 8)
                {
                    throw new WPAN_15p4Exception(("Invalid length of Address field"));
                }
                if (Data.Length > 8)
                {
                    throw new WPAN_15p4Exception("Invalid length of Data field");
                }

                // An empty Data string fails here because the pattern needs at least one digit.
                if (!ConfirmHex(Data))
                {
                    throw new WPAN_15p4Exception(("Data contains invalid hex characters"));
                }
                Common.dutInterface.Poke(Address, Data);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
            // This line is reached only when the whole try block finished without throwing.
            return true;
        }
        
        [QSPRTestInternal]
        [QTMTest(Description = "This test sends VS Peek request")]
        [QTMParameter(ArgumentName = "Address", DisplayHint = DisplayHints.NORMAL, DefaultValue = "000123ac", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "4 byte address in hex example: 000123ac")]
        [QTMParameter(ArgumentName = "ElementSize", DisplayHint = DisplayHints.NORMAL, DefaultValue = "4", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Element size , default = 4")]
        [QTMParameter(ArgumentName = "NumberOfElements", DisplayHint = DisplayHints.NORMAL, DefaultValue = "1", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Number of elements , default = 1")]
        [QTMParameter(ArgumentName = "PeekValueHex", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", UnitOfMeasure = "NA", IOType = ParameterIOType.Output, Description = "Peek value in hex")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool DUT_VS_Peek(
            string Address,
            out string PeekValueHex,
            out string errorMessage,
            uint ElementSize = 4,
            uint NumberOfElements = 1)
        {
            errorMessage = "";
            // PeekValueHex must also be assigned before the catch can return false. On failure it
            // stays empty unless Peek wrote to it before throwing.
            PeekValueHex = "";
            try
            {
                CheckForNullDUTInterface();
                Address = ConfirmStart_0X(Address);
                
                // Address gets the same eight-character limit as Poke. ElementSize and
                // NumberOfElements are not checked and go straight to Peek, whose output fills
                // PeekValueHex.
                if (Address.Length > 8)
                {
                    throw new WPAN_15p4Exception("Invalid length of Address field");
                }
                if (!ConfirmHex(Address))
                {
                    throw new WPAN_15p4Exception("Address contains invalid hex characters");
                }
                Common.dutInterface.Peek(Address, out PeekValueHex, ElementSize, NumberOfElements);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
            return true;
        }
        #endregion

        #region Private Methods

        [QTMTest(Description = "Select DUT interface")]
        [QTMParameter(ArgumentName = "InterfaceID", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "1", UnitOfMeasure = "NA", IOType = ParameterIOType.Input, Description = "Interface ID options, 0 = ALL, 1 = 1st interface, 2= 2nd interface and so on")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, DefaultValue = "", IOType = ParameterIOType.Output, Description = "error message from test")]
        public bool DUT_SELECT_INTERFACE(byte InterfaceID, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                CheckForNullDUTInterface();
                // The inner try handles failures of WPAN_15p4_SELECT_INTERFACE itself and returns
                // false directly. Those failures never reach the outer catch, so errorMessage
                // stays empty and nothing is logged. Only an exception from the interface check
                // goes to the outer handler.
                try
                {
                    Common.dutInterface.WPAN_15p4_SELECT_INTERFACE(InterfaceID);
                }
                catch (Exception)
                {
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the whole string is one or more hex digits in either case. An
        /// empty string, or one that still holds an "x", fails. A new Regex is built on every call.
        /// </summary>
        private bool ConfirmHex(string hexString)
        {
            Regex r = new Regex("^[0-9A-F]+$", RegexOptions.IgnoreCase);
            return r.IsMatch(hexString);
        }

        private string ConfirmStart_0X(string hexString)
        {
            // The prefix is removed only when text follows it. "0x" alone (length 2) comes back
            // unchanged and later fails the hex check, while "0X1A" becomes "1A". Only one prefix
            // is removed, so "0x0x1" becomes "0x1". A null argument throws at Length, and every
            // caller catches that.
            if (hexString.Length > 2 && hexString.Substring(0, 2).ToUpper() == "0X")
            {
                hexString = hexString.Substring(2, hexString.Length - 2);
            }
            return hexString;
        }

        #endregion

    }
}
