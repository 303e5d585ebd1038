/*
 * Exposes two groups of phone test steps to a test harness through QTMTestClass and QTMParameter
 * attributes: one reads and programs a Bluetooth address, the other runs file and directory
 * operations on the phone's EFS. Both classes take the shared phone connection from
 * PhoneWrapper.phone in their constructors. Input properties must be set before a step method
 * runs, and each step returns a bool pass/fail and leaves outputs in properties such as BDA or
 * FileCheckSum. The address steps first read the current value and then decide whether to write.
 * They send either direct FTM calls, an HCI user command whose reply is picked out of the phone's
 * log stream, or an NV item access, and they can re-read to validate. Most EFS steps check the
 * connection, make one phone call, and turn an exception into a logged false result.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using System.Drawing;

namespace ServiceProgramming
{
    #region BDA
    /// <summary>
    /// This class implements below test cases
    /// 1) WriteBDA
    /// 2) ReadBDA
    /// </summary>
    [QTMTestClass]
    class ProgramBDA
    {
        #region Private Members
        /// <summary>
        /// Command code placed first in the HCI user command that writes a BT NV item;
        /// GetLogAndPullDataFromResp accepts a reply only if this same value appears at payload
        /// byte 2.
        /// </summary>
        private const byte FTM_BT_CMD_NV_WRITE = 0x0C;
        /// <summary>
        /// Command code for reading a BT NV item; it is also the value expected at payload byte 2
        /// of the read reply.
        /// </summary>
        private const byte FTM_BT_CMD_NV_READ = 0x0B;
        /// <summary>
        /// Log code that is enabled, flushed and polled for HCI replies; the LegacyMode parameter
        /// description ties this code to LegacyMode true.
        /// </summary>
        private const int FTM_BT_HCI_BT_LOGS = 0x117C;
        /// <summary>
        /// Shared connection taken from PhoneWrapper.phone at construction; every step checks
        /// IsPhoneConnected on it before use.
        /// </summary>
        private readonly Phone phoneConnect;
        private readonly Utilities util;
        /// <summary>
        /// Backing field for BDAIn; the write steps uppercase it in place before comparing or
        /// converting it.
        /// </summary>
        private string bdaIn;
        private bool legacyMode;
        private bool manual;
        private bool validate;
        private bool writeOnce;
        /// <summary>
        /// Backing field for BDA: read steps fill it, failures set it to "", and a write without
        /// validation copies BDAIn into it.
        /// </summary>
        private string sBda;
        /// <summary>
        /// Timeout passed to each getLogMessage call; GetLogAndPullDataFromResp makes up to ten
        /// calls, so a phone that sends nothing costs up to ten of these waits.
        /// </summary>
        private const int CMD_LOG_TIMEOUT_MS = 1000;

        #endregion

        #region Private Methods

        /// <summary>
        /// Prints a byte array as a common separated string in hex
        /// </summary>
        /// <param name="valArray">Byte array</param>
        /// <returns>comma separated string: eg. 34,56,78,9A,2B</returns>
        private string PrintByteArray(byte[] valArray)
        {
            // Appends two uppercase hex digits and a comma per byte, so the result keeps a
            // trailing comma; {0x0C, 0x01} gives "0C,01," and an empty array gives "".
            String message = "";
            foreach (byte aByte in valArray)
            {
                message += aByte.ToString("X2") + ",";
            }
            
            return message;
        }

        /// <summary>
        /// Tries FTM_BT_HCI_Reset up to retryNo times and returns true on the first success. Only
        /// PhoneException is caught and retried; any other exception leaves the method and goes to
        /// the caller. With retryNo 0 or less the loop never runs, no reset is sent and the initial
        /// true is returned.
        /// </summary>
        private bool PerformHCIResetWithRetries(int retryNo)
        {
            bool functionStatus = true;
            int retryCnt = 0;

            for (retryCnt = 0; retryCnt < retryNo; retryCnt++)
            {
                try
                {
                    phoneConnect.FTM_BT_HCI_Reset();
                    functionStatus = true;
                    break;
                }
                catch (PhoneException)
                {
                    // The attempt number is logged 1-based.
                    DebugMessage.Write("Debug", String.Format("HCI Reset try failed: {0}", (retryCnt + 1)), System.Diagnostics.TraceLevel.Verbose);
                    functionStatus = false;
                }

                // Reached only after a failed try, because a success breaks out first; three
                // failed tries cost about 1.5 s of sleep, including the pause after the last one.
                System.Threading.Thread.Sleep(500);
            }

            return functionStatus;
        }

        /// <summary>
        /// Polls the BT log for a response to an FTM command and pulls its payload data
        /// </summary>
        /// <param name="cmdFTM"></param>
        /// <param name="paramFTMResp"></param>
        /// <param name="returnValSize"></param>
        /// <param name="returnVal"></param>
        /// <returns>Status of Pattern match</returns>
        private bool GetLogAndPullDataFromResp(byte cmdFTM, byte paramFTMResp, int returnValSize, out byte[] returnVal)
        {
            DiagLogMessage msg;
            const int maxPollingCount = 10;
            bool isPattMatch = false;

            //initialize out variable
            returnVal = null;
            // Each pass asks for one message of log code 0x117C, and a message that doesn't match
            // is dropped before the next pass. If no match turns up within ten passes, the method
            // returns false and returnVal stays null.
            for (int pollCount = 0; pollCount < maxPollingCount; pollCount++)
            {
                DebugMessage.Write("Debug", "******Index#: " + (pollCount + 1).ToString() + "******", TraceLevel.Verbose);

                if (phoneConnect.getLogMessage(out msg, FTM_BT_HCI_BT_LOGS, CMD_LOG_TIMEOUT_MS) == true)
                {
                    int logHdrSize = 0;
                    int payloadLen = 0;

                    // The payload length is the message length minus a fixed 16-byte header; a
                    // message shorter than 16 bytes gives a negative length, which fails the size
                    // test below.
                    logHdrSize = 16;
                    payloadLen = msg.message.Length - logHdrSize;

                    DebugMessage.Write("Debug", String.Format("Sizes - Message:{0}, LogHdr:{1}, PayloadSize:{2}", msg.message.Length, logHdrSize, payloadLen), TraceLevel.Verbose);
                    DebugMessage.Write("Debug", "LOG message: " + PrintByteArray(msg.message), TraceLevel.Verbose);

                    // A match needs room for the four leading payload bytes plus returnValSize
                    // data bytes, with byte 2 echoing the command and byte 3 equal to the expected
                    // parameter. For a read reply (0x0B, 0x01, size 6) the payload must be at
                    // least 10 bytes, so the message must be at least 26 bytes, and the data comes
                    // from payload bytes 4 to 9.
                    if (payloadLen >= (returnValSize + 4) &&
                        msg.getPayloadByte(2) == cmdFTM && msg.getPayloadByte(3) == paramFTMResp)
                    {
                        // With returnValSize 0 the echo check alone decides the match and
                        // returnVal stays null; the write path relies on this through the
                        // two-argument overload.
                        if (returnValSize > 0)
                        {
                            returnVal = new byte[returnValSize];
                            for (int strtIdx = 0; strtIdx < returnVal.Length; strtIdx++)
                            {
                                returnVal[strtIdx] = msg.getPayloadByte(4 + strtIdx);
                            }
                        }

                        isPattMatch = true;
                        break;
                    }
                }
                else
                {
                    DebugMessage.Write("Debug", "No log messages received on loop index #" + (pollCount+1).ToString(), TraceLevel.Verbose);
                }
            }

            return isPattMatch;
        }

        /// <summary>
        /// Overload for replies that are checked only by their command and parameter echo; it
        /// discards the data.
        /// </summary>
        private bool GetLogAndPullDataFromResp(byte ftmCmd, byte param)
        {
            byte[] returnVal;
            return GetLogAndPullDataFromResp(ftmCmd, param, 0, out returnVal);
        }

        #endregion

        /// <summary>
        /// Neither field is replaced after construction, and the connection is the shared
        /// PhoneWrapper.phone object rather than one opened here.
        /// </summary>
        public ProgramBDA()
        {
            phoneConnect = PhoneWrapper.phone;
            util = new Utilities();
        }

        #region Private

        /// <summary>
        /// Chooses where the ADV steps store the address: AP_PERSIST (0) goes through HCI user
        /// commands on the BT NV item, and QCN_NV447 (1) goes through NVRead/NVWrite of
        /// NV_BD_ADDR_I.
        /// </summary>
        public enum BDADD_Location
        {
            AP_PERSIST = 0,
            QCN_NV447,
        }
        /// <summary>
        /// Item identifiers sent as the second byte of an HCI user command; only BD_ADDR is used
        /// here.
        /// </summary>
        enum BT_NV_ITEMS
        {
            BD_ADDR = 1,
            REF_CLOCK = 2,
            CLOCK_SHARING_TYPE = 3,

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Set FTM Mode on the Phone to Enable Legacy Mode
        /// </summary>
        /// <returns></returns>
        private bool SetLegacyMode()
        {
            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }
            try
            {
                // Convert.ToInt16 turns LegacyMode true into 1 and false into 0; WriteBDA and
                // ReadBDA call this before each phone access, and the ADV steps never do.
                phoneConnect.FTM_BT_SET_LegacyLoggingMode(Convert.ToInt16(legacyMode));
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", e.Message, TraceLevel.Error);
                // Clearing BDA on failure stops the output from carrying an address left by an
                // earlier step.
                BDA = "";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Write BDA to NV
        /// </summary>
        /// <returns></returns>
        public bool WriteBDA()
        {
            // inbyte is replaced by the converter's result later; bdasendvalue receives the six
            // packed address bytes.
            byte[] inbyte = new byte[6];
            byte[] bdasendvalue = new byte[6];
            bool isAlreadyWritten = false;

            // Manual 
            if (ManualEntry)
            {
                // Manual entry replaces any preset BDAIn with the dialog value, and the
                // 12-character mask matches the length checked below. Cancelling returns false
                // before the phone is touched.
                ManualEnter frm = new ManualEnter();
                frm.Text = "Program BDA";
                frm.label1.Text = "Please Enter the Bluetooth Address to be programmed\n into the Module";
                frm.mtbInput.Mask = "AAAAAAAAAAAA";
                DialogResult iRetVal;

                iRetVal = frm.ShowDialog();
                if (iRetVal == System.Windows.Forms.DialogResult.OK)
                {
                    // The dialog's sXMEIX value becomes the address to program.
                    this.BDAIn = frm.sXMEIX;
                }
                else
                {
                    return false;
                }
            }

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }

            // Set string to larger case
            this.BDAIn = this.BDAIn.ToUpper();

            // ensure the BDA is 12 characters long
            if (BDAIn.Length < 12)
            {
                // Only strings shorter than 12 characters are rejected here; a longer string
                // passes this check.
                DebugMessage.Write("Debug", "BDA length needs to be 12 digits long", TraceLevel.Verbose);
                DebugMessage.Write("Debug", "Please check entry and try again", TraceLevel.Verbose);
                return false;
            }

            // Loads the current address into BDA, and its return value is not checked. If the read
            // fails, BDA becomes "", which differs from "000000000000", so the next test treats
            // the address as already written.
            ReadBDA();

            // Only the all-zero twelve-digit string counts as unprogrammed; any other value,
            // including "", counts as written.
            if (this.BDA != "000000000000")
            { 
                // Already written
                isAlreadyWritten = true;
            }

            // Both sides are uppercase, because ReadBDA uppercases BDA and BDAIn was uppercased
            // above. On equal values the step succeeds without writing, even when WriteOnce is
            // set.
            if (this.BDA == this.BDAIn)
            {
                // Already does the correct value
                DebugMessage.Write("Debug", "BDA already exists", System.Diagnostics.TraceLevel.Verbose);
                DebugMessage.Write("Debug", "and matches desired value.  Skipping write.", System.Diagnostics.TraceLevel.Verbose);
                return true;
            }

            // Error check - write once 
            if ((isAlreadyWritten == true) && (writeOnce == true))
            {
                // With WriteOnce set, an existing address that differs from the request fails the
                // step and nothing is written.
                DebugMessage.Write("Debug", "BDA already exists", System.Diagnostics.TraceLevel.Error);
                DebugMessage.Write("Debug", "and does NOT match desired value.", System.Diagnostics.TraceLevel.Error);
                    
                return false;
            }

            // If we made it this far, then we should be safe on the write.
            if ((writeOnce == false) || (isAlreadyWritten == false))
            {
                // Convert the value to a byte array and then
                // Put it into the format the phone wants.
                inbyte = util.ConvertStringToByteArray(this.BDAIn, this.BDAIn.Length);

                // Packs pairs of converter entries into bytes: entry j+1 goes into the high nibble
                // and entry j is added as the low part. For example, entries 0x1, 0x2 give first
                // byte 0x21, and twelve entries are needed to fill all six bytes.
                int j = 0;
                for (int i = 0; i < bdasendvalue.Length; i++)
                {
                    bdasendvalue[i] =(byte)(inbyte[j + 1] << 4);
                    bdasendvalue[i] += inbyte[j];
                    j = j + 2;
                }

                // The connection is checked again just before the phone calls that follow the
                // conversion.
                if (phoneConnect.IsPhoneConnected() == false)
                {
                    DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                    return false;
                }

                //Set Legacy Mode
                if (SetLegacyMode() == false)
                {
                    DebugMessage.Write("Error", "Unable to set Legacy Mode", System.Diagnostics.TraceLevel.Verbose);
                    return false;
                }

                // Try to write the BDA value now
                try
                {
                    // The six packed bytes go to FTM_BT_SET_BD_ADDR in packing order; a failure
                    // clears BDA and returns false.
                    phoneConnect.FTM_BT_SET_BD_ADDR(bdasendvalue);
                }
                catch (Exception e)
                {
                    DebugMessage.Write("Error", e.Message, TraceLevel.Error);
                    BDA = "";
                    return false;
                }

                // Validate if needed.
                // If Validate is true, then use the results 
                // from the read.  Else Copy Passed in value to BDA
                // output value.
                if (validate == true)
                {
                    // Validation re-reads through ReadBDA, which sets legacy mode again and
                    // overwrites BDA. On a mismatch the step fails and BDA shows what the phone
                    // reported.
                    if (ReadBDA() == false)
                    {
                        return false;
                    }
                    else
                    {
                        if (this.BDA != this.BDAIn)
                        {
                            DebugMessage.Write("Error", "Desired BDA to be written does not match what is in the phone", System.Diagnostics.TraceLevel.Error);
                            return false;
                        }
                    }
                }
                else
                {
                    // Without validation, BDA reports the requested value rather than one read
                    // back.
                    this.BDA = this.BDAIn;

                }
            }
            return true;
        }

        /// <summary>
        /// Method to Get Bluetooth Address on target/phone
        /// </summary>
        /// <returns>BDA string</returns>
        public bool ReadBDA()
        {
            // Only the FTM read affects functionStatus, which any exception from it sets to false.
            bool functionStatus = true;
            byte[] bdasendvalue = new byte[6];
            byte[] rawReturnValue = new byte[6];
            bool retVal;
            // bdaLength drives the reversal loop and the conversion length, and both arrays are
            // sized to match it.
            byte bdaLength = 6;
            // Starts as "", so a failed read ends with BDA set to "".
            String bdareturnstring = "";

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }

            //Set Legacy Mode
            if (SetLegacyMode() == false)
            {
                DebugMessage.Write("Error", "Unable to set Legacy Mode", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }
            
            // Try to read the BDA value
            try
            {
                // The array returned by FTM_BT_GET_BD_ADDR replaces the preallocated one.
                bdasendvalue = phoneConnect.FTM_BT_GET_BD_ADDR();
            }
            catch (Exception)
            {
                functionStatus = false; 
            }

            // If no errors, convert the value now
            if (functionStatus == true)
            {
                BDA = "";
                // Reverses byte order with rawReturnValue[i] = bdasendvalue[5 - i];
                // {0x66,0x55,0x44,0x33,0x22,0x11} becomes {0x11,0x22,0x33,0x44,0x55,0x66}.
                int j = bdaLength - 1;
                for (int i = 0; i <= bdaLength - 1; i++)
                {
                    rawReturnValue[i] = bdasendvalue[j];
                    j--;
                }

                //  Convert To String       
                retVal = util.ConvertByteArrayToHexString(rawReturnValue, bdaLength, out bdareturnstring);

            }
            else
            {
                // On this path bdareturnstring keeps its initial "", so BDA is set to "" and false
                // is returned.
                DebugMessage.Write("Error", "Failed to read BDA ", System.Diagnostics.TraceLevel.Verbose);
            }

            // Clean up return value
            BDA = bdareturnstring.ToUpper();

            return functionStatus;
        }


       

         /// <summary>
        /// Write BDA to NV
        /// </summary>
        /// <returns></returns>
        public bool WriteBDA_ADV(BDADD_Location BDADD_location, int Retry_Count_For_HCI_RESET_CMD)
        {
            // Follows the same entry, length and write-once checks as WriteBDA, but reads and
            // writes through the chosen BDADD_location and never calls SetLegacyMode, so
            // LegacyMode has no effect here. The retry count is passed on to every HCI reset.
            byte[] inbyte = new byte[6];
            byte[] bdasendvalue = new byte[6];
            bool isAlreadyWritten = false;

            // Manual 
            if (ManualEntry)
            {
                // This is the same manual-entry dialog as in WriteBDA; cancelling returns false
                // without contacting the phone.
                ManualEnter frm = new ManualEnter();
                frm.Text = "Program BDA";
                frm.label1.Text = "Please Enter the Bluetooth Address to be programmed\n into the Module";
                frm.mtbInput.Mask = "AAAAAAAAAAAA";
                DialogResult iRetVal;

                iRetVal = frm.ShowDialog();
                if (iRetVal == System.Windows.Forms.DialogResult.OK)
                {
                    this.BDAIn = frm.sXMEIX;
                }
                else
                {
                    return false;
                }
            }

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }

            // Set string to capital case
            this.BDAIn = this.BDAIn.ToUpper();

            // ensure the BDA is 12 characters long
            if (BDAIn.Length < 12)
            {
                DebugMessage.Write("Debug", "BDA length needs to be 12 digits long", TraceLevel.Verbose);
                DebugMessage.Write("Debug", "Please check entry and try again", TraceLevel.Verbose);
                return false;
            }

            // Reads from the same location with the same retry count. As in WriteBDA, a failed
            // read leaves BDA as "", and that counts as already written.
            ReadBDA_ADV(BDADD_location, Retry_Count_For_HCI_RESET_CMD);

            // The all-zero string is the only value treated as unprogrammed.
            if (this.BDA != "000000000000")
            { 
                // Already written
                isAlreadyWritten = true;
            }

            // A matching address succeeds without any write, whatever the WriteOnce setting.
            if (this.BDA == this.BDAIn)
            {
                // Already does the correct value
                DebugMessage.Write("Debug", "BDA already exists", System.Diagnostics.TraceLevel.Verbose);
                DebugMessage.Write("Debug", "and matches desired value.  Skipping write.", System.Diagnostics.TraceLevel.Verbose);
                return true;
            }

            // Error check - write once 
            if ((isAlreadyWritten == true) && (writeOnce == true))
            {
                // With WriteOnce set, a different programmed address fails the step before any
                // phone write.
                DebugMessage.Write("Debug", "BDA already exists", System.Diagnostics.TraceLevel.Error);
                DebugMessage.Write("Debug", "and does NOT match desired value.", System.Diagnostics.TraceLevel.Error);
                    
                return false;
            }

            // If we made it this far, then we should be safe on the write.
            if ((writeOnce == false) || (isAlreadyWritten == false))
            {
                // Convert the value to a byte array and then
                // Put it into the format the phone wants.
                inbyte = util.ConvertStringToByteArray(this.BDAIn, this.BDAIn.Length);

                // Uses the same nibble packing as WriteBDA: entry j+1 is the high nibble and entry
                // j the low part of each byte.
                int j = 0;
                for (int i = 0; i < bdasendvalue.Length; i++)
                {
                    bdasendvalue[i] =(byte)(inbyte[j + 1] << 4);
                    bdasendvalue[i] += inbyte[j];
                    j = j + 2;
                }

                if (phoneConnect.IsPhoneConnected() == false)
                {
                    DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                    return false;
                }

                // Try to write the BDA value now
                try
                {
                    // The location picks the write path; both branches sit inside one try, so any
                    // exception they raise ends in the catch below.
                    if (BDADD_location == ProgramBDA.BDADD_Location.AP_PERSIST)
                    {
                        bool isSuccess = true;

                        // Command layout is byte 0 = 0x0C (NV write), byte 1 = BD_ADDR (1), and
                        // bytes 2 to 7 = the six packed address bytes, 8 bytes in all.
                        byte[] hciUserCmd = new byte[8];
                        hciUserCmd[0] = FTM_BT_CMD_NV_WRITE;
                        hciUserCmd[1] = (byte)ProgramBDA.BT_NV_ITEMS.BD_ADDR;
                        for (int i = 0; i < bdasendvalue.Length; i++)
                        {
                            hciUserCmd[i + 2] = bdasendvalue[i];
                        }

                        // The HCI reset must succeed before the command is sent; if every retry
                        // fails, the throw lands in the catch below, which clears BDA and returns
                        // false.
                        isSuccess = PerformHCIResetWithRetries(Retry_Count_For_HCI_RESET_CMD); 
                        if (isSuccess == false) 
                        {
                            throw new Exception("Failed to do HCI Reset!");
                        }

                        // The order matters: enable the log code, flush it so an earlier reply
                        // can't satisfy the match, start capture, send the command, then poll.
                        // Logging is turned off again after polling, whether or not a reply
                        // matched.
                        phoneConnect.configLogging(FTM_BT_HCI_BT_LOGS, true);
                        phoneConnect.flushLogQueue(FTM_BT_HCI_BT_LOGS);
                        phoneConnect.StartAsyncCapture(24, 255);
                        phoneConnect.FTM_BT_HCI_USER_CMD(hciUserCmd, (byte)hciUserCmd.Length);
                        // Success needs a 0x117C log whose payload echoes 0x0C with parameter 0;
                        // no data is taken from the reply.
                        isSuccess = GetLogAndPullDataFromResp(FTM_BT_CMD_NV_WRITE, 0);
                        phoneConnect.configLogging(FTM_BT_HCI_BT_LOGS, false);

                        if (isSuccess == false)
                        {
                            // The message lists the sent command as comma-separated hex, starting
                            // "0C,01," and followed by the six address bytes.
                            throw new Exception("Receive an error after sending HCI User Cmd FTM_BT_CMD_NV_WRITE: " + PrintByteArray(hciUserCmd));
                        }
                    }
                    else if (BDADD_location == ProgramBDA.BDADD_Location.QCN_NV447)
                    {
                        // The NV path writes the same packed bytes to NV_BD_ADDR_I.
                        phoneConnect.NVWrite(nv_items_enum_type.NV_BD_ADDR_I, bdasendvalue, 128);
                    }
                    else
                    {
                        DebugMessage.Write("Error", "Please select BT MAC address location(Persist or NV) first!", TraceLevel.Verbose);
                    }
                }
                catch (Exception e)
                {
                    // Any exception from either branch, including a failed reset, is logged,
                    // clears BDA and returns false.
                    DebugMessage.Write("Error", e.Message, TraceLevel.Verbose);
                    BDA = "";
                    return false;
                }

                // Validate if needed.
                if (validate == true)
                {
                    // Validation re-reads from the same location with the same retry count, and a
                    // failed read fails the step.
                    if (ReadBDA_ADV(BDADD_location, Retry_Count_For_HCI_RESET_CMD) == false)
                    {
                        return false;
                    }
                    if (this.BDA != this.BDAIn)
                    {
                        DebugMessage.Write("Error", "Desired BDA to be written does not match what is in the phone", System.Diagnostics.TraceLevel.Error);
                        return false;
                    }
                }
                else
                {
                    this.BDA = this.BDAIn;
                }
            }
            return true;
        }


       /// <summary>
        /// Method to Get Bluetooth Address on target/phone
        /// </summary>
        /// <returns>BDA string</returns>
        public bool ReadBDA_ADV(BDADD_Location BDADD_location, int Retry_Count_For_HCI_RESET_CMD)
        {
            // For AP_PERSIST, functionStatus first takes the reset result and then the reply
            // match.
            bool functionStatus = true;
            byte[] bdasendvalue = new byte[6];
            byte[] rawReturnValue = new byte[6];
            byte bdaLength = 6;
            String bdareturnstring = "";

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }

            // Try to read the BDA value
            try
            {
                if (BDADD_location == ProgramBDA.BDADD_Location.AP_PERSIST)
                {
                    // The read command is two bytes: 0x0B (NV read) and item BD_ADDR.
                    byte[] hciUserCmd = new byte[2];
                    hciUserCmd[0] = FTM_BT_CMD_NV_READ;
                    hciUserCmd[1] = (byte)ProgramBDA.BT_NV_ITEMS.BD_ADDR;

                    functionStatus = PerformHCIResetWithRetries(Retry_Count_For_HCI_RESET_CMD);
                    if (functionStatus == false)
                    {
                        throw new Exception("Failed to do HCI Reset!");
                    }

                    phoneConnect.configLogging(FTM_BT_HCI_BT_LOGS, true);
                    phoneConnect.flushLogQueue(FTM_BT_HCI_BT_LOGS);
                    phoneConnect.StartAsyncCapture(24, 255);
                    phoneConnect.FTM_BT_HCI_USER_CMD(hciUserCmd, (byte)hciUserCmd.Length);
                    // The reply must echo 0x0B with parameter 0x01 and carry six data bytes, which
                    // replace bdasendvalue. On no match the out value is null, but the throw below
                    // comes before any use of it.
                    functionStatus = GetLogAndPullDataFromResp(FTM_BT_CMD_NV_READ, 0x01, bdaLength, out bdasendvalue);
                    phoneConnect.configLogging(FTM_BT_HCI_BT_LOGS, false);

                    if (functionStatus == false)
                    {
                        throw new Exception("Did not find HCI User Cmd response for FTM_BT_CMD_NV_READ");
                    }
                }
                else if (BDADD_location == ProgramBDA.BDADD_Location.QCN_NV447)
                {
                    // The NV path reads NV_BD_ADDR_I into bdasendvalue.
                    phoneConnect.NVRead(nv_items_enum_type.NV_BD_ADDR_I, bdasendvalue, 128);
                }
                else
                {
                    DebugMessage.Write("Error", "Please select BT MAC address location(Persist or NV) first!", TraceLevel.Verbose);
                }
                
            }
            catch (Exception e)
            {
                // An exception skips the conversion below, so BDA ends as "" and false is
                // returned.
                DebugMessage.Write("Error", e.Message, TraceLevel.Verbose);
                functionStatus = false; 
            }

            // If no errors, convert the value now
            if (functionStatus == true)
            {
                BDA = "";
                // This is the same byte reversal as in ReadBDA, turning the six received bytes
                // into the order shown in BDA.
                int j = bdaLength - 1;
                for (int i = 0; i <= bdaLength - 1; i++)
                {
                    rawReturnValue[i] = bdasendvalue[j];
                    j--;
                }

                //  Convert To String       
                util.ConvertByteArrayToHexString(rawReturnValue, bdaLength, out bdareturnstring);

            }

            // Clean up return value
            BDA = bdareturnstring.ToUpper();

            return functionStatus;
        }
        #endregion

        #region Properties

        /// <summary>
        /// A string based parameter or output value
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "WriteBDA, WriteBDA_ADV", DefaultValue = "000000", NumberOfElements = 1, Description = "Bluetooth Address (BDA) value to write")]
        public string BDAIn
        {
            get { return bdaIn; }
            set { bdaIn = value; }
        }

        /// <summary>
        /// Used to determine which Log Code to look for.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "WriteBDA, ReadBDA", DefaultValue = "True", NumberOfElements = 1, Description = "Used to determine correct Log Code.  Legacy Mode True == Log Code 0x117C, False == Log Code 0x1366")]
        public bool LegacyMode
        {
            // Only SetLegacyMode reads this value, so it affects only WriteBDA and ReadBDA.
            get { return legacyMode; }
            set { legacyMode = value; }
        }
        /// <summary>
        /// A oolean based parameter or output value
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "WriteBDA, WriteBDA_ADV", DefaultValue = "False", NumberOfElements = 1, Description = "Get BDA from UI?")]
        public bool ManualEntry
        {
            // When true, both write steps ignore any preset BDAIn and take the address from the
            // dialog.
            get { return manual; }
            set { manual = value; }
        }

        /// <summary>
        /// Boolean to validate write operation
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "WriteBDA, WriteBDA_ADV", DefaultValue = "False", NumberOfElements = 1, Description = "validate number written?")]
        public bool Validate
        {
            // When true, the write steps re-read the address after writing and fail if it differs
            // from BDAIn; when false, BDA is simply set to BDAIn.
            get { return validate; }
            set { validate = value; }
        }

        [QTMParameter(ParameterIOType.Input, TestList = "WriteBDA, WriteBDA_ADV", DefaultValue = "False", NumberOfElements = 1, Description = "flag to restrict Write Once operation")]
        public bool WriteOnce
        {
            // Blocks only overwriting a programmed address with a different one; an all-zero
            // address or an equal value still passes.
            get { return writeOnce; }
            set { writeOnce = value; }
        }

        /// <summary>
        /// A string based parameter or output value
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "WriteBDA, ReadBDA, WriteBDA_ADV, ReadBDA_ADV", DefaultValue = "", NumberOfElements = 1, Description = "BDA written to phone")]
        public string BDA
        {
            // Output holding the last address read, the requested value after an unvalidated
            // write, or "" after a failure.
            get { return sBda; }
            set { sBda = value; }
            
        }

        #endregion
    }
    #endregion

    /// <summary>
    /// this class implements following test cases
    /// 1) EFSCreateDirectory
    /// 2) EFSRemoveDirectory            
    /// 3) EFSRemoveTree
    /// 4) EFSVerifyDirectory
    /// 5) EFSWriteFile
    /// 6) EFSDeleteFile
    /// 7) EFSReadFile
    /// </summary>
    [QTMTestClass]
    class EFS_Functions
    {
        /// <summary>
        /// The same shared PhoneWrapper.phone connection used by the address steps.
        /// </summary>
        private Phone phoneConnect;
        private Utilities util;
        private string dirName;
        private string fileName;
        private string efsPathFileName;
        private string localPathFileName;
        /// <summary>
        /// A byte, so the item length is limited to 0-255; EFS_Get_NvItem passes it to
        /// EFS_Get_ItemFile.
        /// </summary>
        private byte efsFileLen;
        /// <summary>
        /// When true, EFSVerifyDirectory passes only if the verify call fails.
        /// </summary>
        private bool invertLogic;
        private string efsGoldFile;
        /// <summary>
        /// Written by EFSReadFile and EFS_Get_NvItem after the local file is confirmed.
        /// </summary>
        private string fileCheckSum;

        public EFS_Functions()
        {
            phoneConnect = PhoneWrapper.phone;
            util = new Utilities();
        }

        /// <summary>
        /// directory path name to be created
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "EFSCreateDirectory,EFSRemoveDirectory,EFSRemoveTree,EFSVerifyDirectory", DefaultValue = "", NumberOfElements = 1, Description = "Directory name")]
        public string DirectoryName
        {
            // The four directory steps pass this path to the phone unchanged.
            get { return dirName; }
            set { dirName = value; }
        }


        /// <summary>
        /// file name along with path
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "EFSWriteFile,EFSDeleteFile", DefaultValue = "",NumberOfElements=1,
            Description="File name")]
        public string FileName
        {
            get 
            { 
               return fileName; 
            }
            set 
            { 
                // EFSWriteFile uses this as the local source path checked with File.Exists, and
                // EFSDeleteFile passes it to the phone's delete through the backing field.
                fileName = value;
            }
        }

        /// <summary>
        /// Read file on EFS with entire path
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "EFSReadFile, EFSWriteFile,EFS_Get_NvItem,EFS_Put_NvItem", DefaultValue = "", NumberOfElements=1,
            Description="EFS Full Path and filename")]
        public string EFSPathFileName
        {
            get 
            {
                return efsPathFileName; 
            }
            set
            { 
                // The path on the phone that the read, write and NV item steps use.
                efsPathFileName=value;
            }
        }


        /// <summary>
        /// Local File name to be saved after reading EFS file
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "EFSReadFile, EFS_Put_NvItem,EFS_Get_NvItem", DefaultValue = "C:\\",DisplayHint=DisplayHints.FILE,
            Description="Local File name to save EFS file to")]
        public string LocalPathFileName
        {
            get 
            {
                return localPathFileName; 
            }
            set 
            { 
                // The destination of the read steps and the source file of EFS_Put_NvItem.
                localPathFileName = value;
            }
        }

        /// <summary>
        /// Length of efs file
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "EFS_Get_NvItem", DefaultValue = "4", NumberOfElements=1,
            Description="Number of bytes for EFS NV Item")]
        public byte EfsFileLength
        {
            get { return efsFileLen; }
            set { efsFileLen = value; }
        }

        /// <summary>
        /// Flag to invert the directory verification result
        /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "EFSVerifyDirectory",Description="Invert Logic used.  True = Invert, False = No Invert.  Flag defining if Pass or Fail returned if directry exists or not", DefaultValue = "False", NumberOfElements = 1)]
        public bool InvertLogic
        {
            get { return invertLogic; }
            set { invertLogic = value; }
        }

        /// <summary>
        /// EFS_Tree file golden backup name
       /// </summary>
        [QTMParameter(ParameterIOType.Input, TestList = "EfsCreateGoldenBackup", Description = "File path where to store Golden EFS copy", DefaultValue = "C:\\Talvavan\\")]
        public string EFS_GoldenBackup
        {
            get { return efsGoldFile; }
            set { efsGoldFile = value; }
        }

        /// <summary>
        /// Checksum of file read from phone
        /// </summary>
        [QTMParameter(ParameterIOType.Output, TestList = "EFSReadFile", Description = "Checksum of file read from EFS", NumberOfElements = 1)]
        public string FileCheckSum
        {
            get { return fileCheckSum; }
            set { fileCheckSum = value; }
        }

        #region Methods

        /// <summary>
        /// This function for create directory path on EFS.
        /// </summary>
        /// <returns>bool value, true if success, false on failure</returns>
        public bool EFSCreateDirectory()
        {
            // Every directory step follows this pattern: check the connection, make one phone
            // call, and map any exception to a logged false.
            bool functionStatus = true; //True means success, false means there is some problem

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }

            try
            {
                phoneConnect.EFSCreateDirectory(DirectoryName);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Creating EFS Directory. " + e.Message, TraceLevel.Verbose);
                functionStatus = false;
            } 

            return functionStatus;
        }

        /// <summary>
        /// This function for removes to whole directory tree, including all subdirectory of this given directory path from EFS.
        /// </summary>
        /// <returns>bool value, true if success, false on failure</returns>
        public bool EFSRemoveTree()
        {
            bool functionStatus = true; //True means success, false means there is some problem

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }

            try
            {
                // Removes the directory at DirectoryName and everything under it, according to the
                // step's summary; an exception gives false.
                phoneConnect.EFSRemoveTree(DirectoryName);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Deleting EFS Tree. " + e.Message, TraceLevel.Verbose);
                functionStatus = false;
            }

            return functionStatus;
        }

        /// <summary>
        /// This function for remove directory from EFS.
        /// </summary>
        /// <returns>bool value, true if success, false on failure</returns>
        public bool EFSRemoveDirectory()
        {
            bool functionStatus = true; //True means success, false means there is some problem
            
            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }

            try
            {
                phoneConnect.EFSRemoveDirectory(DirectoryName); 
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Deleting EFS Directory. " + e.Message, TraceLevel.Verbose);
                functionStatus = false;
            }

            return functionStatus;
        }

        /// <summary>
        /// This function for verify given directory path exist or not. 
        /// </summary>
        /// <returns>bool value, true if success, false on failure</returns>
        public bool EFSVerifyDirectory()
        {
            bool functionStatus = true; //True means success, false means there is some problem
            
            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }

            try
            {
                // Existence is judged only by whether EFSVerifyDirectory throws; no value from it
                // is inspected.
                phoneConnect.EFSVerifyDirectory(DirectoryName);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Verifying EFS Directory. " + e.Message, TraceLevel.Verbose);
                functionStatus = false;
            }

            // See flag to see if using invert logic
            if (InvertLogic == false)
            {
                // Standard Logic

                if (functionStatus == false)
                {
                    // With standard logic, a failed verify is reported as a missing directory.
                    DebugMessage.Write("Error", "EFS Directory " + DirectoryName + " does not exists", TraceLevel.Verbose);
                }
            }
            else
            {
                // Invert Logic
                functionStatus = !functionStatus;
                // After the flip, false means the verify call succeeded. For example, after
                // EFSRemoveDirectory an inverted verify passes only if the directory can no longer
                // be verified.
                if (functionStatus == false)
                {
                    DebugMessage.Write("Error", "Inverted Logic used:", TraceLevel.Verbose);
                    DebugMessage.Write("Error", "EFS Directory " + DirectoryName + " still exists and wasn't expected to", TraceLevel.Verbose);
                }
            }

            return functionStatus;
        }

        /// <summary>
        /// This function for Read file on EFS and  store it on local machine. 
        /// </summary>
        /// <returns>bool value, true if success, false on failure</returns>
        public bool EFSReadFile()
        {
            // True means success, false means there is some problem
            bool functionStatus = true; 

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Error);
                return false;
            }
            
            // Try to read it from phone
            try
            {
                // The local path is the first argument and the EFS path the second.
                phoneConnect.EFSReadFile(LocalPathFileName, EFSPathFileName);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Writing EFS. " + e.Message, TraceLevel.Error);
                return false;
            }

            // Ensure file exists
            if (File.Exists(LocalPathFileName) == false)
            {
                // The local file must exist before a checksum is taken; otherwise the step fails.
                DebugMessage.Write("Error", "File "+LocalPathFileName+" does not exist.", System.Diagnostics.TraceLevel.Error);
                return false;
            }

            // Calculate Checksum
            String retChksum;
            // The checksum string from GetFileChecksum becomes the FileCheckSum output.
            util.GetFileChecksum(LocalPathFileName, out retChksum);
            FileCheckSum = retChksum;


            return functionStatus;
        }

        /// <summary>
        /// This function for Write file from local machine to EFS
        /// </summary>
        /// <returns>bool value, true if success, false on failure</returns>
        public bool EFSWriteFile()
        {
            //True means success, false means there is some problem
            bool functionStatus = true; 

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Error);
                return false;
            }

            try
            {
                // Check if passed in file exists.  If not, return false.
                if (File.Exists(FileName) == false)
                {
                    // A missing local source returns false before the phone is called; this is a
                    // plain return, not an exception.
                    DebugMessage.Write("Error", "EFS File" + FileName + " does not exist", TraceLevel.Error);
                    return false;   
                }
                
                // Copies the local FileName to EFSPathFileName on the phone.
                phoneConnect.EFSWriteFile(FileName, EFSPathFileName);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Writing EFS. " + e.Message, TraceLevel.Error);
                functionStatus = false;
            }

            return functionStatus;
        }

        /// <summary>
        /// This function for Delete file on EFS.
        /// </summary>
        /// <returns>bool value, true if success, false on failure</returns>
        public bool EFSDeleteFile()
        {
            bool functionStatus = true; //True means success, false means there is some problem
            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Error);
                return false;
            }

            try
            {
                // Uses the fileName field, which holds the same value as FileName.
                phoneConnect.EFSDeleteFile(fileName);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Deleting EFS. " + e.Message, TraceLevel.Error);
                functionStatus = false;
            }

            return functionStatus;
        }

        /// <summary>
        /// This function for Read EFS NV item file and  store it on local machine. 
        /// </summary>
        /// <returns>bool value, true if success, false on failure</returns>
        public bool EFS_Get_NvItem()
        {
            // True means success, false means there is some problem
            bool functionStatus = true; 

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Error);
                return false;
            }
            
            // Try to read it from phone
            try
            {
                // EfsFileLength is passed as the byte count of the NV item file written to
                // LocalPathFileName.
                phoneConnect.EFS_Get_ItemFile(LocalPathFileName, EFSPathFileName, EfsFileLength);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception getting EFS NV Item. " + e.Message, TraceLevel.Error);
                return false;
            }

            // Ensure file exists
            if (File.Exists(LocalPathFileName) == false)
            {
                DebugMessage.Write("Error", "File " + LocalPathFileName + " does not exist.", System.Diagnostics.TraceLevel.Error);
                return false;
            }

            // Calculate Checksum
            String retChksum;
            // As in EFSReadFile, the checksum of the saved local file goes to FileCheckSum.
            util.GetFileChecksum(LocalPathFileName, out retChksum);
            FileCheckSum = retChksum;


            return functionStatus;
        }

        /// <summary>
        /// This function for Write EFS NV item file from local machine to EFS
        /// </summary>
        /// <returns>bool value, true if success, false on failure</returns>
        public bool EFS_Put_NvItem()
        {
            //True means success, false means there is some problem
            bool functionStatus = true; 

            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Error);
                return false;
            }

            try
            {
                // Check if passed in file exists.  If not, return false.
                if (File.Exists(LocalPathFileName) == false)
                {
                    // The local item file must exist before it is sent to the phone.
                    DebugMessage.Write("Error", "EFS NV Item File" + LocalPathFileName + " does not exist", TraceLevel.Error);
                    return false;
                }

                // Sends the local file to EFSPathFileName as an NV item file.
                phoneConnect.EFS_Put_ItemFile(LocalPathFileName, EFSPathFileName);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception putting EFS NV Item. " + e.Message, TraceLevel.Error);
                functionStatus = false;
            }

            return functionStatus;
        }

        /// <summary>
        /// There is no try/catch here, so a phone exception reaches the caller. The result comes
        /// from ecode, passed by ref: 0 returns true, and any other value is logged and returns
        /// false.
        /// </summary>
        public bool EfsCreateGoldenBackup()
        {
            long ecode = 0;
            if (phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Error);
                return false;
            }

            phoneConnect.EFS_Make_GoldenCopy(EFS_GoldenBackup, ref ecode);

            DebugMessage.Write("Debug", "Created Golden Backup", TraceLevel.Verbose);

            if (ecode != 0)
            {
                DebugMessage.Write("Error", "Error creating Golden Backup.  Error Code = " + ecode, System.Diagnostics.TraceLevel.Error);

                // Code 1 adds lines saying the operation isn't permitted and can be done once per
                // device; any other nonzero code only logs its number.
                if (ecode == 1)
                {
                    DebugMessage.Write("Error", "Operation not permitted.", System.Diagnostics.TraceLevel.Error);
                    DebugMessage.Write("Error", "Either operation has been performed before on this device, or Image does not allow it.", System.Diagnostics.TraceLevel.Error);
                    DebugMessage.Write("Error", "Can only be used to create a backup one time over the life of the device", System.Diagnostics.TraceLevel.Error);
                }

                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion

    }
}
