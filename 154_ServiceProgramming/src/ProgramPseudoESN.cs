using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;


using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;

namespace ServiceProgramming
{
    /// <summary>
    /// Reads a Program Pseudo ESN from the phone.
    /// </summary>
    [QTMTestClass]
    class ProgramPseudoESN
    {
        Phone phoneConnect;
        ProgramMEID meid = new ProgramMEID();

        private string pESN;
        private byte[] bPseudoESN;

        #region "Class Parameters"

        /// <summary>
        /// Holds the read in PseudoESN value
        /// </summary>        
        [QTMParameter(ParameterIOType.Output, TestList = "ReadPseudoESN, GeneratePseudoESN", Description="", DefaultValue = "0", NumberOfElements=1)]
        public string PseudoESN
        {
            get
            {
                return pESN;
            }
            set
            {
                pESN = value;
            }
        }

        /// <summary>
        /// byte array value of PseudoESN
        /// </summary>
        public byte[] PseudoESNByteArray
        {
            get
            {
                return bPseudoESN;
            }
            set
            {
                bPseudoESN = value;
            }
        }

        #endregion

        /// <summary>
        /// Class Constructor
        /// </summary>
        public ProgramPseudoESN()
        {
            bPseudoESN = new byte[8];
            phoneConnect = PhoneWrapper.phone;
        }

        /// <summary>
        /// Reads the Pseudo ESN from the phone.
        /// </summary>
        /// <returns>true if the command operation was successful, false otherwise</returns>
        public bool ReadPseudoESN()
        {
            // Cleared first so a failed read never leaves the value from an earlier run in the Out
            // parameter.
            PseudoESN = "";

            if(phoneConnect.IsPhoneConnected() == false)
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }
            
            string strPseudoESN = "";
            try
            {
                // Any exception from the read is logged and reported as false rather than passed
                // up to the test kernel.
                phoneConnect.ReadPseudoESN(ref strPseudoESN);
            }
            catch (Exception ex)
            {
                DebugMessage.Write("Error", "Exception: " + ex.Message, TraceLevel.Error);
                return false;
            }
            // Assigned only after the read returned without throwing, so PseudoESN is empty on
            // every failure path.
            PseudoESN = strPseudoESN;
            return true;
        }

    }
}
