/*
 * Reads the software version string and compile date from the phone shared through
 * PhoneWrapper.phone and exposes them as output parameters. The constructor copies the static
 * phone reference once, so GetVersion talks to whichever Phone object was in that field when this
 * object was built. GetVersion checks the connection, then fills SW_Version and CompileDate from a
 * single GetPhoneVersionInfo call. On a disconnected phone or an exception it logs and returns
 * false, and both outputs keep their previous values, which are null until a read succeeds.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using ServiceProgramming;
using System.Diagnostics;

namespace ServiceProgramming
{
    [QTMTestClass()]
    class GetAmssVersion
    {
        /*
         * Constructor, gets the phone information, and creates utilities class
         */ 
        public GetAmssVersion()
        {
            // Copies the reference held in the static field, so a later assignment through
            // PhoneWrapper's Phone setter does not reach this object.
            phoneConnect = PhoneWrapper.phone;
            util = new Utilities();
        }

        /*
         * Returns the phone's AMSS Version and Complile Date
         */ 
        public bool GetVersion()
        {
            string amss, date;

            //Make sure the phone is connected
            if (!phoneConnect.IsPhoneConnected())
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }

            try
            {
                // Both values come from one call, and the properties are set only after it
                // returns, so a throw leaves the earlier outputs untouched.
                phoneConnect.GetPhoneVersionInfo(out amss, out date);

                SW_Version = amss;
                CompileDate = date;

            }
            catch (Exception)
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", "Error reading AMSS Version ", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }

            return true;
        }

        /** Input parameters **/
        #region input params
        /** Output parameters **/
        #region output params
        [QTMParameter(ParameterIOType.Output,
            TestList = "GetVersion",
            Description = "AMSS Version",
            DefaultValue = "",
            NumberOfElements = 1)]
        public string SW_Version
        {
            get { return swVersion; }
            set { swVersion = value; }
        }

        [QTMParameter(ParameterIOType.Output,
            TestList = "GetVersion",
            Description = "Compile Date",
            DefaultValue = "",
            NumberOfElements = 1)]
        public string CompileDate
        {
            get { return compileDate; }
            set { compileDate = value; }
        }
        #endregion
        #endregion

        #region Qpstposn variables

        /** Qpst posn - IO **/
        Phone phoneConnect;

        Utilities util;
        #endregion

        #region TestScript variables
        /// <summary>
        /// These start as null, which is what SW_Version and CompileDate report until GetVersion
        /// succeeds.
        /// </summary>
        private String swVersion = null;
        private String compileDate = null;

        #endregion
    }

}
