/** \file NV_Functions.cs 
 *  \brief Contains specific NV functions to read and write specific parameters
 */

using System;
using System.Threading;
using System.Diagnostics;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;

namespace ServiceProgramming
{
    /** \brief NV Functions class.
     */
    [QTMTestClass]
    class NV_Functions
    {
        public NV_Functions()
        {
            //Use connected phone if there is one
            phoneConnect = PhoneWrapper.phone;
            //Use this to perform simple hex/string conversions
            util = new Utilities();
        }

         //QTM Test Parameters
        [QTMParameter(IOType = ParameterIOType.Input, TestList = "NV_WriteItem, NV_ReadItem",
                          Description = "ID of NV item", DefaultValue = "", NumberOfElements = 1)]
        public int NV_ID
        {
            get { return nvID; }
            set { nvID = value; }
        }

        [QTMParameter(IOType = ParameterIOType.Input, TestList = "NV_WriteItem",
                          Description = "NV Value to Write in Hex", DefaultValue = "", NumberOfElements = 1)]
        public String NV_InputValue
        {
            get { return nvInputValue; }
            set { nvInputValue = value; }
        }

        [QTMParameter(IOType = ParameterIOType.Input, TestList = "NV_WriteItem, NV_ReadItem",
                          Description = "NV Item Type ",DisplayHint=DisplayHints.ENUM_LIST, 
                          Constraints = "Hex;Char;")]
        public String NV_Type
        {
            get { return nvType; }
            set { nvType = value; }
        }

        [QTMParameter(IOType = ParameterIOType.Output, TestList = "NV_ReadItem",
                          Description = "NV Value Read in Hex", DefaultValue = "", NumberOfElements = 1)]
        public String NV_OutputValue
        {
            get { return nvOutputValue; }
            set { nvOutputValue = value; }
        }

        [QTMParameter(IOType = ParameterIOType.Input, TestList = "NV_ReadItem",
                         Description = "Number of NV bytes to read", DefaultValue = "", NumberOfElements = 1)]
        public int NV_NumBytes
        {
            get { return nvNumBytes; }
            set { nvNumBytes = value; }
        }

        [QTMParameter(IOType = ParameterIOType.Input, TestList = "NV_WriteItem",
                          Description = "Perform EFS Sync after write?", DefaultValue = "False", NumberOfElements = 1)]
        public bool EFS_Sync
        {
            get { return nvEfsSync; }
            set { nvEfsSync = value; }
        }

          [QTMParameter(IOType = ParameterIOType.Input, TestList = "NV_WriteItem, NV_EFSSync",
                          Description = "EFS Sync Timeout", DefaultValue = "10", NumberOfElements = 1)]
        public int EFS_SyncTimeout
        {
            get { return efsSyncTimeout; }
            set { efsSyncTimeout = value; }
        }
                    
        //Member Variables for Test Parameters
        private int nvID;
        private string nvInputValue;
        private string nvType;
        private string nvOutputValue;
        private int nvNumBytes;
        private bool nvEfsSync;
        private int efsSyncTimeout;

        //Other Member Variables
        Phone phoneConnect;
        Utilities util; 
        
        /** \brief This Test Case will write an NV Item.
         * 
         * - Checks: Inputs
         *      1) Is Phone Connected?
         * 
         */
        public Boolean NV_WriteItem()
        {
            bool bReturn = true;
            // The buffer is sized to the character count of the input, so a hex string leaves
            // unused zero bytes at the end and the full buffer length is what gets written.
            byte[] baToWrite = new byte[NV_InputValue.Length];
            byte[] baTempWrite = new byte[NV_InputValue.Length];
            
            //Check to see if phone is connected
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }

            try
            {
                // Any type other than "Char", including an empty or unknown type, is handled as
                // hex.
                if (nvType == "Char")
                {
                    char[] caValue = nvInputValue.ToCharArray();
                    for (int i=0; i<caValue.Length; i++)
                    {
                        // Convert.ToByte on a char throws OverflowException for characters above
                        // 255, and the catch below turns that into a false result.
                        baToWrite[i] = System.Convert.ToByte(caValue[i]);
                    }
                }
                else
                {
                    Boolean hexValue;

                    // Everything up to and including the first 'x' is removed, so "0x1A" becomes
                    // "1A"; the trimmed value is written back to the parameter.
                    hexValue = NV_InputValue.Contains("x");
                    if (hexValue)
                    {
                        //Chop off the '0x' if necessary
                        int index = NV_InputValue.IndexOf('x');
                        NV_InputValue = NV_InputValue.Substring(index+1); 
                    }

                    //Get byte array from Hex String, then combine each 2 nibbles into one byte
                    baTempWrite = util.ConvertStringToByteArray(nvInputValue, nvInputValue.Length);
                    
                    // Each hex digit becomes one nibble value here, and pairs of digits are folded
                    // into one byte, with the second digit of a pair going into the high half.
                    if (baTempWrite.Length >1)
                    {
                        int j = 0;
                        // With an odd digit count the last digit goes alone into the low half.
                        for (int i = 0; i < baTempWrite.Length; i++)
                        {
                            //Take 2nd nibble and shift left 4 bits into the high half.
                            //Example 0x8c -> 0xc8
                            baToWrite[j] = (byte) (i + 1 < baTempWrite.Length ? baTempWrite[i + 1] << 4 : 0);
                            //Add 1st nibble into the low half
                            baToWrite[j] += baTempWrite[i];
                            //Increment by 2 because we are swapping 2 bytes at a time
                            i += 1;
                            j += 1;
                        }
                        
                    }
                    else
                    {
                        // A single digit is written as one byte holding that digit's value.
                        baToWrite = baTempWrite;
                    }
                }

                // The length cast to short limits a write to 32767 bytes.
                phoneConnect.NVWrite((nv_items_enum_type)nvID, baToWrite, (short)baToWrite.Length);

                if (EFS_Sync)
                {
                    // The sync runs only after a successful write; an exception in either call
                    // returns false without telling which step failed.
                    phoneConnect.EFS_SyncWithWait(efsSyncTimeout);
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Exception Writing NV_ID " + NV_ID.ToString(), TraceLevel.Verbose);
                bReturn = false;
            }
            return bReturn;
        }

         /** \brief This Test Case will read NV Item.
         *
         * - After reading the value, the NV_OutputValue Parameter will hold the Hex output.
         *   The phone sends the LSB first, we have to put the MSB first to make the String
         *
         * - Checks: Inputs
         *      1) Is Phone Connected?
         * 
         */
        public Boolean NV_ReadItem()
        {
            Boolean bReturn = false;
            // Reads always fetch 128 bytes, whatever NV_NumBytes says.
            byte[] baRead = new byte[128];

            //Check to see is phone is connected
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }

            try
            {
                phoneConnect.NVRead((nv_items_enum_type)NV_ID, baRead, (short)128);
                NV_OutputValue = "";

                // If the Type is Char, the whole buffer is read
                if (nvType=="Char")
                {
                    //Returns String of whatever data the NV_Item is. (No Hex Conversion)
                    for (int i = 0; i <= (baRead.Length-1); i++)
                    {
                        // In Char mode every one of the 128 bytes becomes a character, NV_NumBytes
                        // is ignored, and only NUL characters at the two ends are trimmed.
                        NV_OutputValue += System.Convert.ToString(System.Convert.ToChar(baRead[i])); 
                    }
                    //Trim off the special character
                    NV_OutputValue = NV_OutputValue.Trim('\0');
                }
                else
                {
                    //Just into the output format.
                    string outputString = "";
                    byte[] swapped = new byte[128];
                    // The first NV_NumBytes bytes are reversed, so a read of 0x34 0x12 with
                    // NV_NumBytes = 2 gives "0x1234".
                    int j = (nvNumBytes-1);
                    //Only reverse the specific number of bytes the user wanted to read

                    //change the endianness of the buffer
                    for (int i = 0; i < nvNumBytes; j--, i++)
                    {
                        // NV_NumBytes above 128 runs past the buffer and throws, which the catch
                        // reports as a read exception; zero or a negative count reverses nothing.
                        swapped[i] = baRead[j]; 
                    }

                    util.ConvertByteArrayToHexString(swapped, nvNumBytes, out outputString);
                    //Doesn't include "0x" so we add it
                    NV_OutputValue = "0x";
                    // The "0x" prefix means the hex branch never leaves the output empty, so the
                    // empty check below can only trip in Char mode.
                    NV_OutputValue += outputString;
                }

                if (String.IsNullOrEmpty(NV_OutputValue))
                {
                    DebugMessage.Write("Error", "Error Reading NV_ID " + NV_ID.ToString(), TraceLevel.Verbose);
                }
                else
                {
                    bReturn = true;
                }
                
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Exception Reading NV_ID " + NV_ID.ToString(), TraceLevel.Verbose);
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Forces a sync of the phone's file system, waiting up to EFS_SyncTimeout.
        /// </summary>
        public Boolean NV_EFSSync()
        {
            bool bReturn = true;

            //Check to see is phone is connected
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }
            //Perform the EFS Sync with specific Timeout
            try
            {
                phoneConnect.EFS_SyncWithWait(efsSyncTimeout);
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Exception perfroming EFS Sync ", TraceLevel.Verbose);
                bReturn = false;
            }

            return bReturn;
        }
    }
}
