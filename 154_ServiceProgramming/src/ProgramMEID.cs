using System;
using System.Diagnostics;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;

namespace ServiceProgramming
{
    /// <summary>
    /// Reads the MEID of the module (the MEID counterpart of ProgramESN.ReadESN).
    /// </summary>
    [QTMTestClass]
    public class ProgramMEID
    {
        Phone phoneConnect;
        string rMEID;

        [QTMParameter(ParameterIOType.Output,
            TestList = "ReadMEID",
            Description = "MEID",
            DefaultValue = "0",
            NumberOfElements = 1)]
        public string MEIDRead
        {
            get { return this.rMEID; }
            set { this.rMEID = value; }
        }

        public ProgramMEID()
        {
            phoneConnect = PhoneWrapper.phone;
        }

        public bool ReadMEID()
        {
            if (!phoneConnect.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Error);
                return false;
            }
            string meid = "";
            phoneConnect.ReadMEID(ref meid);
            MEIDRead = meid.ToUpper();
            return true;
        }
    }
}
