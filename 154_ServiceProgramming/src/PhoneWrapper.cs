/*
 * Holds the single Phone object the test library shares and wraps connection and mode-control
 * calls on it as test steps that return success as a bool. The object lives in the static field
 * phone, so every PhoneWrapper instance drives the same device, and the instance Phone property
 * reads and replaces that same static. Other classes copy PhoneWrapper.phone at construction and
 * keep the object they copied. A connect method has to run first, because ChangeFTM_ModeRuntime,
 * ResetPhone and PowerOffPhone refuse to act on a disconnected phone. Most methods catch
 * exceptions, log them and return false rather than throw.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using ServiceProgramming;
using System.Threading;
using System.Diagnostics;

namespace ServiceProgramming
{
    [QTMTestClass()]
    class PhoneWrapper
    {

        /** Input parameters **/
        #region input params
        [QTMParameter(ParameterIOType.Input,
            TestList = "ConnnectToPhone, ResetPhone, DisconnectPhone,ConnectToPhoneAutoDetect, SetPhoneOffline",
            Description = "Delay to wait before returning from function",
            UnitOfMeasure = "ms",
            DefaultValue = "0",
            NumberOfElements = 1)]
        public int ReturnDelay
        {
            // ReturnDelay plays two roles: it is the Thread.Sleep length after a connect, and it
            // is the ModeControl argument in ResetPhone and SetPhoneOffline. Thread.Sleep treats
            // -1 as an infinite wait and throws on other negative values, and the connect methods'
            // catch turns that throw into false.
            get { return _delay; }
            set { _delay = value; }
        }

        [QTMParameter(ParameterIOType.Input,
            TestList = "ConnnectToPhone, ConnectToPhoneAutoDetect",
            Description = "Timeout in sec",
            UnitOfMeasure = "sec",
            DefaultValue = "60",
            NumberOfElements = 1)]
        public uint TimeOut
        {
            // Passed unchanged as the timeout argument of both connect calls.
            get { return _timeOut; }
            set { _timeOut = value; }
        }

        /*COM Port on Input, this is the comport that will be connected to*/
        [QTMParameter(ParameterIOType.Input,
            TestList = "ConnnectToPhone, SetActivePhone",
            Description = "Com Port the Phone is connected to",
            DefaultValue = "-1",
            NumberOfElements = 1)]
        public Int32 ComPortIn
        {
            // The value -1 selects the autodetect branch in ConnnectToPhone, and any other value
            // is passed through as given.
            get { return _comPortIn; }
            set { _comPortIn = value; }
        }
        
        /** Output parameters **/
        #region output params
        [QTMParameter(ParameterIOType.Output,
            TestList = "ConnnectToPhone,ConnectToPhoneAutoDetect",
            Description = "Com Port the Phone is connected to",
            DefaultValue = "",
            NumberOfElements = 1)]
        public UInt32 ComPort
        {
            // Set from GetPhoneComPort after either connect method. A value of 0 is treated as no
            // port, and the return delay is then skipped.
            get { return _comPort; }
            set { _comPort = value; }
        }
        #endregion
        #endregion

        /** Input parameters **/
        #region input params
        [QTMParameter(ParameterIOType.Input,
                TestList = "ChangeFTM_ModeRuntime",
                Description = "Set to FTMRunTime mode",
                DefaultValue = "true",
                Constraints="true;false",
                DisplayHint = DisplayHints.ENUM_LIST)]
        public bool SetFTMRunTimeMode
        {
            get { return setFTMRunTimeMode; }
            set { setFTMRunTimeMode = value; }
         }
        #endregion

        #region variables
        private Int32 _delay = 0;
        private UInt32 _timeOut = 60;
        private Int32 _comPortIn = -1;

        private UInt32 _comPort = 0;
        #endregion

        #region TestScript variables
        bool setFTMRunTimeMode = true;
        #endregion

        #region Interface variables
        /// <summary>
        /// Created once when the class is first used and shared by every instance and by the
        /// classes that copy it.
        /// </summary>
        public static Phone phone = new Phone();

        #endregion

        /**
         * This is getter for the connected phone
         */
        public Phone Phone
        {
            get
            {
                return phone;
            }
            set
            {
                // Replaces the shared object for all PhoneWrapper instances; objects that already
                // copied the old reference keep using it.
                phone = value;
            }
        }

        /*
         * Disconnects from the phone, good idea to disconnect before existing a test script
         */
        public void DisconnectPhone()
        {
            try
            {
                // Errors are logged and swallowed, so the void return gives the caller no sign of
                // whether the disconnect worked.
                phone.DisconnectToServer();
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Disconnecting from Phone " + e.Message, TraceLevel.Error);
            }
        }
        
        public bool ChangeFTM_ModeRuntime()
        {
            try
            {
                //Make sure the phone is connected
                if (!phone.IsPhoneConnected())
                {
                    RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                    return false;
                }

                // Passes the SetFTMRunTimeMode input, which defaults to true.
                phone.ChangeFTM_ModeRuntime(SetFTMRunTimeMode);
            }
         catch (Exception e)
         {
             DebugMessage.Write("Error", "Exception changing FTMRunTimeMode" + e.Message, TraceLevel.Error);
             return false;
         }

         return true;
     }
        /**
         * Trys to autodetect the phone and connect to it, sets ComPort
         */ 
        public bool ConnectToPhoneAutoDetect()
        {
            try
            {
                // The port that was actually found is not returned by this call, so it is read
                // back on the next line.
                phone.connectToServerAutoDetect((UInt32)0xFFFF, TimeOut);

                //get com port
                ComPort = Phone.GetPhoneComPort();

                // The delay runs only when a nonzero port was reported, yet the method returns
                // true even when ComPort is 0.
                if (ComPort != 0) Thread.Sleep(ReturnDelay);
                    
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Connecting to Phone " + e.Message, TraceLevel.Error);
                return false;
            }

            return true; 
        }
        
        /*
         * Connect to phone on given COM Port, sets ComPort output variable 
         */ 
        public bool ConnnectToPhone()
        {
            try
            {
                //Force Autodetect of ComPort
                if (_comPortIn == -1)
                {
                    phone.ConnectToServer((ushort)0xFFFF, TimeOut);
                }
                else
                {
                    // Any value other than -1, including 0 or other negatives, goes to
                    // ConnectToServer as given.
                    phone.ConnectToServer(_comPortIn, TimeOut);
                }

                //get com port
                ComPort = Phone.GetPhoneComPort();

                if (ComPort != 0) Thread.Sleep(ReturnDelay);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Connecting to Phone " + e.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }

        /**
         * Sets the active phone
         */ 
        public bool SetActivePhone()
        {
            try
            {
                // The port number is sent as its decimal string; for example, ComPortIn 5 becomes
                // "5", and the default -1 becomes "-1".
                phone.activateResource(_comPortIn.ToString());
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Setting Active Phone to COM " + _comPortIn + ": " + e.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }

        /*
         * Sets the phone to Online if it is in FTM mode
         */ 
        public void SetPhoneOnline()
        {
            byte[] max = new byte[1];
            max[0] = 0;

            // Writes a single byte of 0 to NV_FTM_MODE_I. There is no connection check or catch
            // here, so any exception from NVWrite reaches the caller.
            phone.NVWrite(nv_items_enum_type.NV_FTM_MODE_I, max , 1);
        }


        /**
         * Resets the phone. This function will set the phone offline, and then reset it.
         */ 
        public bool ResetPhone()
        {
            //Make sure the phone is connected
            if (!phone.IsPhoneConnected())
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }

            try{
                DebugMessage.Write("Debug", "Setting Phone Offline", TraceLevel.Verbose);
                // The offline command always gets 2000, while the reset below gets ReturnDelay. If
                // the offline command throws, the reset is never sent and the method returns
                // false.
                phone.ModeControl(mode_enum_type.MODE_CMD_OFFLINE_F, 2000);

                DebugMessage.Write("Debug", "Resetting Phone", TraceLevel.Verbose);
                phone.ModeControl(mode_enum_type.MODE_CMD_RESET_F, ReturnDelay);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Resetting Phone " + e.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }


        /*
         * Powers Off the phone, Ensure the phone stays powered off before continuing or reconnecting
         */ 
        public bool PowerOffPhone()
        {
            //Make sure the phone is connected
            if (!phone.IsPhoneConnected())
            {
                RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write("Error", "Phone not connected", System.Diagnostics.TraceLevel.Verbose);
                return false;
            }

            try
            {
                DebugMessage.Write("Debug", "Setting Phone Off", TraceLevel.Verbose);
                // Uses the same fixed 2000 argument as the offline step in ResetPhone; ReturnDelay
                // plays no part here.
                phone.ModeControl(mode_enum_type.MODE_CMD_POWEROFF_F, 2000);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Powering Off Phone " + e.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }

        /*
         * Sets phone offline
         */ 
        public bool SetPhoneOffline()
        {
            try
            {
                // Unlike ResetPhone and PowerOffPhone, this method does no connection check, so a
                // disconnected phone reaches ModeControl and any resulting exception becomes
                // false.
                phone.ModeControl(mode_enum_type.MODE_CMD_OFFLINE_F, ReturnDelay);
                return true;
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Powering Off Phone " + e.Message, TraceLevel.Error);
                return false;
            }
        }
    }
}
