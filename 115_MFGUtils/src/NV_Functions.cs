/*
 * Writes and reads numbered NV items on a connected phone as two subtests, each configured through
 * the attributed properties before it is called. Both methods use the Phone instance taken at
 * construction and check the connection first. Both turn a missing connection or any exception
 * into a logged false result. Writing turns the input text into bytes, either one per character or
 * as packed hex nibbles, and can then run an EFS sync. Reading fills a fixed 128-byte buffer and
 * formats it into NV_OutputValue as trimmed characters or as a "0x" hex string of the first
 * NV_NumBytes bytes in reverse order.
 */
using System;

using RALNOZA.QTMDotNetKernelInterface;
using System.Threading;
using QC.QMSLPhone;
using System.Diagnostics;


namespace MFG_Utils
{
    [QTMTestClass]
    class NV_Functions
    {
        private Conversions conv;
        private Phone phone;

        //ELBERIA GUI Inputs
        //-----------------------------------------------------------
        /// <summary>
        /// NV ID to Read/Write
        /// </summary>
        private int nvID;
        [QTMParameter(IOType = ParameterIOType.Input, Description = "ID of NV item", DefaultValue = "", NumberOfElements = 1, TestList = "NV_WriteItem, NV_ReadItem")]
        public int NV_ID
        {
            get { return nvID; }
            set { nvID = value; }
        }

        //ELBERIA GUI Inputs
        //-----------------------------------------------------------
        /// <summary>
        /// Input Value to write to NV ID
        /// </summary>
        private string nvInputValue;
        [QTMParameter(IOType = ParameterIOType.Input, Description = "NV Value to Write in Hex", DefaultValue = "", NumberOfElements = 1, TestList = "NV_WriteItem")]
        public string NV_InputValue
        {
            get { return nvInputValue; }
            set { nvInputValue = value; }
        }

        //ELBERIA GUI Inputs
        //-----------------------------------------------------------
        /// <summary>
        /// NV value type, Hex or Char. Char should be used for ESN write.  Hex should be used for all other types.
        /// </summary>
        private string nvType;
        [QTMParameter(IOType = ParameterIOType.Input, Description = "NV Item Type ", TestList = "NV_WriteItem, NV_ReadItem", Constraints = "Hex;Char;", DisplayHint = DisplayHints.ENUM_LIST)]
        public string NV_Type
        {
            get { return nvType; }
            set { nvType = value; }
        }

        //ELBERIA GUI Outputs
        //-----------------------------------------------------------
        /// <summary>
        /// NV value read from the phone.
        /// </summary>
        private string nvOutputValue;
        [QTMParameter(IOType = ParameterIOType.Output, Description = "NV Value Read in Hex", DefaultValue = "", NumberOfElements = 1, TestList = "NV_ReadItem")]
        public string NV_OutputValue
        {
            get { return nvOutputValue; }
            set { nvOutputValue = value; }
        }

        //ELBERIA GUI Inputs
        //-----------------------------------------------------------
        /// <summary>
        /// Number of Bytes to read.
        /// </summary>
        private int nvNumBytes;
        [QTMParameter(IOType = ParameterIOType.Input, Description = "Number of NV bytes to read", DefaultValue = "", NumberOfElements = 1, TestList = "NV_ReadItem")]
        public int NV_NumBytes
        {
            get { return nvNumBytes; }
            set { nvNumBytes = value; }
        }

        // ELBERIA GUI Inputs
        //---------------------------------------------------------------------
        private bool nvEfsSync;
        [QTMParameter(IOType = ParameterIOType.Input, Description = "Perform EFS Sync after write?", DefaultValue = "False", NumberOfElements = 1, TestList = "NV_WriteItem")]
        public bool EFS_Sync
        {
            get { return nvEfsSync; }
            set { nvEfsSync = value; }
        }

        private int efsSyncTimeout;
        [QTMParameter(IOType = ParameterIOType.Input, Description = "EFS Sync Timeout", DefaultValue = "10", NumberOfElements = 1, TestList = "NV_WriteItem")]
        public int EFS_SyncTimeout
        {
            get { return efsSyncTimeout; }
            set { efsSyncTimeout = value; }
        }

        public NV_Functions()
        {
            conv = new Conversions();
            // The phone reference is copied from the static PhoneWrapper.phone once, so a later
            // reassignment of that static is not seen by this instance.
            phone = PhoneWrapper.phone;
        }

        /// <summary>
        /// NV_WriteItem is a subtest to write an NV item to the phone.
        /// </summary>
        public bool NV_WriteItem()
        {
            bool bReturn = true;

            // Sized from the text before any "0x" prefix is stripped, so in the packed hex path
            // bytes past the packed data stay zero and are still sent, since the write length is
            // inputVal.Length.
            byte[] inputVal = new byte[NV_InputValue.Length];
            // This allocation is only a placeholder; the hex path replaces it with the conversion
            // result.
            byte[] byteArray = new byte[NV_InputValue.Length];

            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }

            try
            {
                // Exact, case-sensitive match; any other value, including null, falls through to
                // the hex path.
                if (nvType == "Char")
                {
                    char[] nvInputConvert = nvInputValue.ToCharArray();
                    for (int i = 0; i < nvInputConvert.Length; i++)
                    {
                        // Convert.ToByte throws OverflowException for characters above 255, which
                        // the catch below turns into a false result.
                        inputVal[i] = Convert.ToByte(nvInputConvert[i]);
                    }
                }
                else
                {
                    // Only a lowercase x is recognised; everything through the first x is dropped,
                    // so "0x1A" becomes "1A". The property itself is overwritten, so the stripped
                    // text persists after the call.
                    bool hex = NV_InputValue.Contains("x");
                    if (hex == true)
                    {
                        int x = NV_InputValue.IndexOf('x');
                        NV_InputValue = NV_InputValue.Substring(x + 1);
                    }
                    byteArray = conv.ConvertStringToByteArray(nvInputValue, nvInputValue.Length);

                    // With a single element there is nothing to pair, so inputVal is replaced
                    // outright and the write length becomes 1.
                    if (byteArray.Length > 1)
                    {
                        int j = 0;
                        // Adjacent elements are packed into one byte, with the later element as
                        // the high nibble: elements 0x3 and 0x1 give 0x13. With an odd count, the
                        // last element is packed alone as the low nibble.
                        for (int k = 0; k < byteArray.Length; k += 2)
                        {
                            inputVal[j] = (byte)(k + 1 < byteArray.Length ? byteArray[k + 1] << 4 : 0);
                            inputVal[j] += byteArray[k];
                            j++;
                        }
                    }
                    else
                    {
                        inputVal = byteArray;
                    }
                }
                // The ID is cast to the enum without range checking, and the length is narrowed to
                // short.
                phone.NVWrite((nv_items_enum_type)nvID, inputVal, (short)inputVal.Length);

                //Do an EFS_Sync if specified
                if (EFS_Sync)
                {
                    // The timeout is passed unchanged; the default parameter value is 10.
                    phone.EFS_SyncWithWait(efsSyncTimeout);
                }
            }
            catch (Exception)
            {
                // Any failure in conversion, NVWrite or the sync ends here, and the result is
                // false.
                DebugMessage.Write("Error", "Exception Writing NV_ID " + NV_ID.ToString(), TraceLevel.Verbose);
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// NV_ReadItem is a subtest to read an NV item from the phone.
        /// </summary>
        public bool NV_ReadItem()
        {
            bool bReturn = true;

            // A 128-byte buffer is always requested, whatever NV_NumBytes says.
            byte[] val = new byte[128];

            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
            }

            try
            {
                phone.NVRead((nv_items_enum_type)(NV_ID), val, 128);


                // Cleared first so that text from an earlier read is not appended to.
                NV_OutputValue = "";
               
                if (nvType == "Char")
                {
                    for (int j = 0; j <= val.Length - 1; j++)
                    {
                        NV_OutputValue += Convert.ToString(Convert.ToChar(val[j]));
                    }
                    // Trim removes only leading and trailing NULs; zero bytes between other
                    // characters stay in the string.
                    NV_OutputValue = NV_OutputValue.Trim('\0');
                }
                else
                {
                    string temp2 = "";
                    byte[] newarray = new byte[128];
                    // Copies the first nvNumBytes bytes in reverse: if val starts 0x34, 0x12 and
                    // nvNumBytes is 2, newarray starts 0x12, 0x34. A value above 128 makes val[k]
                    // throw, which gives false. A value of zero or less skips the loop.
                    int k = nvNumBytes - 1;
                    int l = 0;
                    while (k >= 0)
                    {
                        newarray[l] = val[k];
                        k--; l++;
                    }
 
                    conv.ConvertByteArrayToHexString(newarray, nvNumBytes, out temp2);

                    NV_OutputValue = "0x";
                    NV_OutputValue += temp2;
                }
                // The hex branch always produces at least "0x", so only the Char branch can reach
                // the empty case. That case is logged, but bReturn stays true.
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
    }
}
