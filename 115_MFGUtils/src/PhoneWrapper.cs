/*
 * Exposes one shared QMSL phone connection as QTM test steps: connecting by port or auto-detect,
 * choosing the active resource, changing phone mode, toggling FTM runtime mode, EFS sync, sending
 * a raw command, and logging. The framework sets the parameter properties first, and the step
 * methods then read them. Because the phone field is static, every wrapper instance drives the
 * same connection, so a connect step has to run before the steps that check IsPhoneConnected. Most
 * steps catch exceptions, write them to DebugMessage and return false instead of throwing.
 */
using System;
using System.Diagnostics;
using System.Threading;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;
using System.Globalization;

namespace MFG_Utils
{
    [QTMTestClass]
    class PhoneWrapper
    {
        /// <summary>
        /// Static, so all PhoneWrapper instances share this one Phone; assigning the Phone property
        /// replaces it for every instance.
        /// </summary>
        public static Phone phone = new Phone();

        private int _delay;
        /// <summary>
        /// In milliseconds. The connect steps pass it to Thread.Sleep, and ResetPhone and
        /// SetPhoneOffline pass it to ModeControl as the wait for the mode change.
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
       TestList = "ConnnectToPhone, ResetPhone, DisconnectPhone,ConnectToPhoneAutoDetect, SetPhoneOffline",
       Description = "Delay to wait before returning from function",
       UnitOfMeasure = "ms",
       DefaultValue = "0",
       NumberOfElements = 1)]
        public int ReturnDelay
        {
            get { return _delay; }
            set { _delay = value; }

        }
        private uint _timeOut;
        /// <summary>
        /// Passed unchanged as the timeout argument to both connect calls.
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
       TestList = "ConnnectToPhone, ConnectToPhoneAutoDetect",
       Description = "Timeout in sec",
       UnitOfMeasure = "sec",
       DefaultValue = "60",
       NumberOfElements = 1)]
        public uint TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }
        private int _comPortIn;
        /// <summary>
        /// The default of -1 means no specific port, and ConnnectToPhone then passes 0xFFFF.
        /// SetActivePhone passes the decimal text of this value, so port 5 becomes "5".
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "ConnnectToPhone, SetActivePhone",
            Description = "Com Port the Phone is connected to",            
            DefaultValue = "-1",
            NumberOfElements = 1)]
        public int ComPortIn
        {
            get { return _comPortIn; }
            set { _comPortIn = value; }
        }
        private uint _comPort;
        /// <summary>
        /// Filled after a connect from GetPhoneComPort. A value of 0 makes the connect steps skip
        /// the ReturnDelay sleep.
        /// </summary>
        [QTMParameter(ParameterIOType.Output,
            TestList = "ConnnectToPhone,ConnectToPhoneAutoDetect",
            Description = "Com Port the Phone is connected to",
            DefaultValue = "",
            NumberOfElements = 1)]
        public uint ComPort
        {
            get { return _comPort; }
            set { _comPort = value; }
        }

        private bool setFTMRunTimeMode;
        [QTMParameter(ParameterIOType.Input,
             TestList = "ChangeFTM_ModeRuntime",
             Description = "Set to FTMRunTime mode",
             DisplayHint = DisplayHints.ENUM_LIST,
             DefaultValue = "true",
             Constraints = "true;false")]
        public bool SetFTMRunTimeMode
        {
            get { return setFTMRunTimeMode; }
            set { setFTMRunTimeMode = value; }
        }

        /// <summary>
        /// Reads and writes the static field, so setting it through any instance changes the phone
        /// for all of them.
        /// </summary>
        public Phone Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        private string strCommandIn;
        /// <summary>
        /// Must be hex byte pairs separated by single spaces; SendPhoneCommand parses each token as
        /// one byte.
        /// </summary>
        [QTMParameter(ParameterIOType.Input,
            TestList = "SendPhoneCommand",
            Description = "StrCommand which to be write in Hex,split by space,such as: 4B 0F 00 00",
            DefaultValue = "",
            NumberOfElements = 1)]
        public string StrCommandIn
        {
            get { return strCommandIn; }
            set { strCommandIn = value; }
        }

        private string strRespOut;
        [QTMParameter(ParameterIOType.Output,
            TestList = "SendPhoneCommand",
            Description = "Get phonne response string in hex",
            DefaultValue = "",
            NumberOfElements = 1)]
        public string StrRespOut
        {
            get { return strRespOut; }
            set { strRespOut = value; }
        }

        public void DisconnectPhone()
        {
            try
            {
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
                // Returns false without calling the phone when no connection is open, so a connect
                // step must come first.
                if (!phone.IsPhoneConnected())
                {
                    DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                    return false;
                }
                phone.ChangeFTM_ModeRuntime(SetFTMRunTimeMode);

            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception changing FTMRunTimeMode" + e.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }

        public bool ConnectToPhoneAutoDetect()
        {
            try
            {
                // Uses the same 0xFFFF port value that ConnnectToPhone uses when ComPortIn is -1.
                phone.connectToServerAutoDetect(0xFFFF, TimeOut);
                ComPort = Phone.GetPhoneComPort();
                // The step still returns true when the reported port is 0; only the settling delay
                // is skipped.
                if (ComPort != 0)
                {
                    Thread.Sleep(ReturnDelay);
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Connecting to Phone " + e.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }

        public bool ConnnectToPhone()
        {
            try
            {
                // The -1 default is mapped to 0xFFFF; any other value is passed through as the
                // port number.
                if (_comPortIn == (-1))
                {
                    phone.ConnectToServer(0xFFFF, TimeOut);
                }
                else
                {
                    phone.ConnectToServer(_comPortIn, TimeOut);
                }
                ComPort = Phone.GetPhoneComPort();
                if (ComPort != 0)
                {
                    Thread.Sleep(ReturnDelay);
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Connecting to Phone " + e.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }

        public bool SetActivePhone()
        {
            try
            {
                // Takes the port number as a string resource name, for example "3" for ComPortIn
                // 3.
                phone.activateResource(_comPortIn.ToString());
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Setting Active Phone to COM " + _comPortIn + ": " + e.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }
        public void SetPhoneOnline()
        {
            // Writes the single byte 0x00 to NV_STANDBY_PREF_I. There is no connection check and
            // no try block, so any exception from NVWrite reaches the caller.
            Byte[] ba = new Byte[1];

            ba[0] = 0x00;
            phone.NVWrite(nv_items_enum_type.NV_STANDBY_PREF_I, ba, 1);
        }

        public bool ResetPhone()
        {
            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;

            }
            try
            {
                DebugMessage.Write("Debug", "Setting Phone Offline", TraceLevel.Verbose);
                
                // Goes offline first with a fixed 2000 ms wait, then resets using ReturnDelay as
                // the wait. If the offline call throws, the reset is never sent.
                phone.ModeControl(mode_enum_type.MODE_OFFLINE_D, 2000);
                DebugMessage.Write("Debug", "Resetting Phone", TraceLevel.Verbose);
                phone.ModeControl(mode_enum_type.MODE_RESET, ReturnDelay);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Resetting Phone " + e.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }

        public bool PowerOffPhone()
        {
            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;
                
            }
            try
            {
                DebugMessage.Write("Debug", "Setting Phone Off", TraceLevel.Verbose);
                // Uses a fixed 2000 ms wait; ReturnDelay is not used here.
                phone.ModeControl(mode_enum_type.MODE_POWEROFF, 2000);
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Powering Off Phone " + e.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }


        public bool SetPhoneOffline()
        {
            try
            {
                // Unlike ResetPhone and PowerOffPhone, this does not check the connection first,
                // so a disconnected phone shows up only as a caught exception.
                phone.ModeControl(mode_enum_type.MODE_OFFLINE_D, ReturnDelay);
                return true;
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Powering Off Phone " + e.Message, TraceLevel.Error);
                return false;
            }
        }

        [QTMParameter(ArgumentName = "EnableEFSSync", Description = "true,enable EFS Sync; false,disable EFS Sync", DefaultValue = "true")]
        [QTMParameter(ArgumentName = "SyncTimeoutSec", Description = "sync timeout seconds", DefaultValue = "5")]
        public bool PhoneEFSSync(bool EnableEFSSync, int SyncTimeoutSec)
        {
            try
            {
                // When sync is disabled, the step returns true without touching the phone.
                if (EnableEFSSync)
                {
                    phone.EFS_SyncWithWait(SyncTimeoutSec);
                }
                return true;
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", e.Message);
                return false;
            }


        }

        public bool SendPhoneCommand()
        {
            // For example, "4B 0F 00 00" becomes the four bytes 0x4B, 0x0F, 0x00, 0x00. An empty
            // token or non-hex text makes Byte.Parse throw before the try block, so that exception
            // reaches the caller instead of returning false.
            string[] strorg = strCommandIn.Split(' ');
            // The token count is cast to short because SendSync takes the request length as a
            // short.
            short bufsize = (short)strorg.Length;
            byte[] str = new byte[(int)bufsize];
            for (int i = 0; i < bufsize; i++)
            {
                str[i] = Byte.Parse(strorg[i], NumberStyles.HexNumber);
            }
            // Holds at most 128 response bytes; SendSync is told this capacity through
            // nActRespBufSize.
            byte[] strRespBuf = new byte[128]; // only need response of fist 128 echo command
            for (int i = 0; i < 128; i++)
            {
                strRespBuf[i] = 0;
            }
            // Passed by ref: it goes in as the buffer capacity (128) and comes back as the number
            // of response bytes actually received.
            short nActRespBufSize = (short)strRespBuf.Length;

            try
            {
                phone.SendSync(bufsize, str, ref nActRespBufSize, strRespBuf);
                // Builds space-separated uppercase hex, so the response bytes 0x4B 0x0F give "4B
                // 0F". The first byte is always written, so a zero-length reply still yields "00".
                StrRespOut = strRespBuf[0].ToString("X2");
                for (int j = 1; j < nActRespBufSize; j++)
                {
                    StrRespOut = StrRespOut + " " + strRespBuf[j].ToString("X2");
                }
            }
            catch (Exception)
            {
                DebugMessage.Write("Error", "Send SYNC command faile ");
                return false;
            }

            return true;
        }

        [QTMParameter(ArgumentName = "StartLogging", Description = "True,start logging messages; False,stop logging messages", DefaultValue = "True")]
        [QTMParameter(ArgumentName = "LogFileName", Description = "filename of log file to create", DefaultValue = "c:\\Temp\\QMSL_log.txt")]
        public bool QMSLPhoneLogging(bool StartLogging, string LogFileName)
        {
            // A connection is required even to stop logging, so StopLogging is not called once the
            // phone is disconnected.
            if (!phone.IsPhoneConnected())
            {
                DebugMessage.Write("Error", "Phone not connected", TraceLevel.Verbose);
                return false;

            }
            try
            {
                // True starts logging to LogFileName; false stops the current log and ignores
                // LogFileName.
                if (StartLogging)
                {
                    DebugMessage.Write("Debug", "Starting Phone logging", TraceLevel.Verbose);
                    phone.StartLogging(LogFileName);
                }
                else
                {
                    DebugMessage.Write("Debug", "StoppingPhone Logging", TraceLevel.Verbose);
                    phone.StopLogging();
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write("Error", "Exception Resetting Phone " + e.Message, TraceLevel.Error);
                return false;
            }

            return true;
        }

    }
}
