/*
 * Writes provisioning data to the phone shared through PhoneWrapper.phone. Two host files are
 * copied to fixed paths on the phone's EFS, and a fixed service programming code is sent. Each
 * write method checks the connection first and returns false only when the phone is disconnected.
 * The calls after that check are not wrapped in a catch, so their exceptions reach the caller.
 * File locations come from the DMUKeyFile and ERIFile inputs.
 */
using System;
using System.Diagnostics;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using System.Windows.Forms;

namespace ServiceProgramming
{
    [QTMTestClass()]
    class ProgramEFS
    {
        public ProgramEFS()
        {
            // Copies the static reference once, so a later replacement of PhoneWrapper.phone is
            // not seen by this object.
            phoneConnect = PhoneWrapper.phone;
        }

        public bool WriteDMUKey()
        {
            //Make sure the phone is connected
            if (!phoneConnect.IsPhoneConnected())
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Error);
                return false;
            }
            // The source is the host path from DMUKeyFile and the destination is always
            // /DMU/10.key, whatever the input file is named.
            phoneConnect.EFSWriteFile(DMUKeyFile, "/DMU/10.key");
            DebugMessage.Write("Debug", "Wrote Comp", TraceLevel.Verbose);
            return true;
        }

        public bool WriteERI()
        {
            //Make sure the phone is connected
            if (!phoneConnect.IsPhoneConnected())
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Error);
                return false;
            }
            // Same pattern as WriteDMUKey: the host path comes from ERIFile and the destination is
            // fixed at /UNDP/ERI.bin.
            phoneConnect.EFSWriteFile(ERIFile, "/UNDP/ERI.bin");
            DebugMessage.Write("Debug", "Wrote Comp", TraceLevel.Verbose);
            return true;
        }

        public bool WriteSPC()
        {
            byte[] spc = new byte[6];

            //Make sure the phone is connected
            if (!phoneConnect.IsPhoneConnected())
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Error);
                return false;
            }

            // Fills all six bytes with the same constant before sending, so the array length and
            // the loop bound have to stay equal.
            for (int i = 0; i < 6; i++)
                spc[i] = 0x30;

            phoneConnect.SendSPC(spc);
            DebugMessage.Write("Debug", "Wrote SPC", TraceLevel.Verbose);
            return true;
        }

        #region input params
        [QTMParameter(ParameterIOType.Input,
        TestList = "WriteDMUKey",
        Description = "DMUKey file path and name",
        DefaultValue = @"C:\Program Files\Qualcomm\UNDP\Databases\10.Key",
        DisplayHint = DisplayHints.FILE)]
        public String DMUKeyFile
        {
            get { return dmuKeyFile; }
            set { dmuKeyFile = value; }
        }

        [QTMParameter(ParameterIOType.Input,
        TestList = "WriteERI",
        Description = "ERI file path and name",
        DefaultValue = @"C:\Program Files\Qualcomm\UNDP\Databases\ERI.bin",
        DisplayHint = DisplayHints.FILE)]
        public String ERIFile
        {
            get { return eriFile; }
            set { eriFile = value; }
        }
        #endregion

        #region script variables
        Phone phoneConnect;

        /// <summary>
        /// Both start empty, so an input that was never set reaches EFSWriteFile as an empty source
        /// path.
        /// </summary>
        private String dmuKeyFile = "";
        private String eriFile = "";
        #endregion
    }
}
