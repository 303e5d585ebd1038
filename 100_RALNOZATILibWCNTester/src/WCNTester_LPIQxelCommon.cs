/*
 * Base layer that reaches the tester two ways: SCPI text over the inherited stream (Send, Receive,
 * CheckForError) and native IQmeasure calls declared here. Routing methods read the RFPort config
 * entry and query the identity to choose between a LEFT/RIGHT scheme and a numbered 1 to 8 scheme.
 * They set isModuleOne, which picks the VSG1 or VSG12 prefix in later generator, file and playback
 * commands. Waveform files can be uploaded to the instrument's /user folder as a SCPI
 * definite-length block. isRxNxN switches generator control between SCPI waveform-list commands
 * and IQmeasure functions, and failures surface as WCNCustomException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.Logger;
using System.Text.RegularExpressions;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// All SCPI traffic here goes through the base StreamInstrument's WriteString, ReadString,
    /// WriteByte and ReadByte.
    /// </summary>
    public class WCNTester_LPIQxelCommon : StreamInstrument
    {
        /// <summary>
        /// Passed to IQmeasure as an int; getRFPortConfigFromFile only ever returns LEFT or RIGHT.
        /// </summary>
        public enum IQV_PORT_ENUM
        {
            IQV_PORT_OFF = 1,
            IQV_PORT_LEFT = 2,
            IQV_PORT_RIGHT = 3
        };

        #region DLL Imports

        /// <summary>
        /// Returns a pointer to a NUL-terminated native string, which getErrorMessage copies into
        /// managed text.
        /// </summary>
        [DllImport(iqMeasureDllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern IntPtr LP_GetErrorString(int errorCode);

        [DllImport(iqMeasureDllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_SetVsgNxN(double rfFreqHz, double[] rfPowerLeveldBm, int[] port, double dFreqShiftHz = 0);

        [DllImport(iqMeasureDllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_SetVsgCw(double sineFreqHz, double offsetFrequencyMHz, double rfPowerLeveldBm, int port);

        [DllImport(iqMeasureDllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_SetVsg(double rfFreqHz, double rfPowerLeveldBm, int port);

        /// <summary>
        /// VSGEnableRF passes its numOfFramesZeroForContinuous argument here unchanged.
        /// </summary>
        [DllImport(iqMeasureDllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_SetFrameCnt(int frameCnt);

        [DllImport(iqMeasureDllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_SetVsgModulation(string modFileName, int loadInternalWaveform = 0);

        /// <summary>
        /// Callers pass 1 to enable and 0 to disable.
        /// </summary>
        [DllImport(iqMeasureDllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_EnableVsgRF(int enabled);

        /// <summary>
        /// VSGSentDone treats a return of 0 as finished and polls until then.
        /// </summary>
        [DllImport(iqMeasureDllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        protected internal static extern int LP_TxDone();

        #endregion

        #region Protected Members
        protected const int PER_VSG_TIMEOUT_SEC = 20; //a packets takes ~2.8ms
        protected const string iqMeasureDllName = "IQmeasure.dll";

        protected string Model = "IQXEL80";
        /// <summary>
        /// Picks VSG1 (true) or VSG12 (false) in SCPI commands; IsModuleOneActive recomputes it
        /// after each numbered-port routing.
        /// </summary>
        protected bool isModuleOne = true;
        /// <summary>
        /// Numeric RFPort value parsed on the numbered routing path; it is -999 until then, and
        /// IsModuleOneActive reads it.
        /// </summary>
        protected int rfPort = -999;
        /// <summary>
        /// Set by IsEquipmentLPIQXEL; while true, IsModuleOneActive always chooses module one.
        /// </summary>
        protected bool isIQXEL = true;
        protected bool isRxNxN = false; //utilize functions in dll that do N_by_N TX/RX

        /// <summary>
        /// Waveform reference written into segment WSEG1 when VSGEnableRF switches the generator on
        /// through SCPI.
        /// </summary>
        protected string loadedWaveFile = null;

        /// <summary>
        /// Both get defaults in ConnectToTester and are overwritten together by a CaptureTime
        /// config value.
        /// </summary>
        protected double captureTimeOfdm; //seconds
        protected double captureTimeDsss; //seconds

        #endregion

        #region Power and EVM conversion functions

        /// <summary>
        /// Power ratio from dB: 20 dB gives 10^2 = 100.
        /// </summary>
        protected double PowerDB2Liner(double powerDb)
        {
            double powerLin = Math.Pow(10.0f, powerDb / 10.0);
            return powerLin;
        }
        /// <summary>
        /// Inverse of PowerDB2Liner: 100 gives 20 dB; 0 gives negative infinity from Math.Log10.
        /// </summary>
        protected double PowerLiner2Db(double PwrLiner)
        {
            double powerDb = 10.0 * Math.Log10(PwrLiner);
            return powerDb;
        }
        /// <summary>
        /// Uses a divisor of 20 because EVM is an amplitude ratio: -20 dB gives 0.1.
        /// </summary>
        protected double EVMDB2Liner(double evmDb)
        {
            double evmLin = Math.Pow(10.0f, evmDb / 20.0);
            return evmLin;
        }
        /// <summary>
        /// 0.1 gives -20 dB.
        /// </summary>
        protected double EVMLiner2Db(double evmLiner)
        {
            double evmDb = 20.0 * Math.Log10(evmLiner);
            return evmDb;
        }
        #endregion

        /// <summary>
        /// Reads the native message one byte longer on each pass and copies that prefix into a
        /// 1024-byte buffer. It stops once the copied prefix ends in a zero byte, so at most 1024
        /// bytes are read. The whole buffer is decoded as ASCII, and bytes past the terminator stay
        /// zero.
        /// </summary>
        protected string getErrorMessage(int errorCode)
        {
            IntPtr s = LP_GetErrorString(errorCode);
            byte[] switchOnBinding = new byte[1024];

            for (int i = 0; i < switchOnBinding.Length; i++)
            {
                byte[] errMsg = new byte[i + 1];

                Marshal.Copy(s, errMsg, 0, i + 1);

                errMsg.CopyTo(switchOnBinding, 0);

                if (errMsg[i] == 0)
                {
                    break;
                }

            }

            return Encoding.ASCII.GetString(switchOnBinding);
        }

        /// <summary>
        /// Writes a driver-verbose message with the function name and text to the shared logger.
        /// </summary>
        public static void AddDriverLog(string functionaName, string message)
        {
            RALNOZA.TILib.Logger.Log.Add(new RALNOZA.TILib.Logger.Message(RALNOZA.TILib.Logger.MessageType.DRIVER_VERBOSE_USER_MESSAGE, functionaName, message));
        }


        /// <summary>
        /// The port mask is not used; only frequency and level are forwarded to VSGSet.
        /// </summary>
        public void VsgSetPortMask(uint vsgPortMask, double frequencyMHz, double signalLeveldBm)
        {
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        /// <summary>
        /// Routes the generator first, because SetRFPortVSG can change isModuleOne, which selects
        /// VSG1 or VSG12 below. Frequency is sent in Hz, e.g. 2440 MHz becomes 2440000000.
        /// </summary>
        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            SetRFPortVSG();
            if (isModuleOne)
            {
                Send("VSG1;FREQ " + frequencyMHz * 1000000);
                Send("VSG1;POW " + signalLeveldBm);
            }
            else
            {
                Send("VSG12;FREQ " + frequencyMHz * 1000000);
                Send("VSG12;POW " + signalLeveldBm);
            }
        }

        /// <summary>
        /// Parses RFPort on every read, so each access throws if that entry is missing or empty.
        /// </summary>
        public IQV_PORT_ENUM GetRFPortConfig
        {
            get
            {
                return getRFPortConfigFromFile();
            }
        }

        /// <summary>
        /// The mask is not used; the call forwards to VSGEnableRF.
        /// </summary>
        public void VsgEnableRfPortMask(uint vsgPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            VSGEnableRF(rfEnable, numOfFramesZeroForContinuous);
        }

        /// <summary>
        /// In SCPI mode the frame count is always written first. Turning on then powers the output,
        /// halts playback, loads loadedWaveFile into segment WSEG1, saves and enables the segment,
        /// and restarts playback. Turning off halts playback, disables the segment and powers down.
        /// Each command is followed by CheckForError, so the first rejected step throws and the
        /// rest are not sent. In NxN mode the frame count is set only when enabling, then IQmeasure
        /// switches RF.
        /// </summary>
        public void VSGEnableRF(bool rfEnable, int numOfFramesZeroForContinuous)
        {
            if (!isRxNxN)
            {
                if (isModuleOne)
                {
                    Send("VSG1;WLIS:COUN " + numOfFramesZeroForContinuous);
                    CheckForError();
                }
                else
                {
                    Send("VSG12;WLIS:COUN " + numOfFramesZeroForContinuous);
                    CheckForError();
                }

                if (rfEnable)
                {
                    if (isModuleOne)
                    {
                        Send("VSG1;POW:STAT ON");
                        CheckForError();
                        Send("VSG1;WAVE:EXEC OFF");
                        CheckForError();
                        Send("WLIST:WSEG1:DATA " + loadedWaveFile);
                        CheckForError();
                        Send("WLIST:WSEG1:SAVE");
                        CheckForError();
                        Send("WLIST:COUNT:ENABLE WSEG1");
                        CheckForError();
                        Send("VSG1;WAVE:EXEC ON, WSEG1");
                        CheckForError();
                    }
                    else
                    {
                        Send("VSG12;POW:STAT ON");
                        CheckForError();
                        Send("VSG12;WAVE:EXEC OFF");
                        CheckForError();
                        Send("WLIST:WSEG1:DATA " + loadedWaveFile);
                        CheckForError();
                        Send("WLIST:WSEG1:SAVE");
                        CheckForError();
                        Send("WLIST:COUNT:ENABLE WSEG1");
                        CheckForError();
                        Send("VSG12;WAVE:EXEC ON, WSEG1");
                        CheckForError();
                    }
                }
                else
                {
                    if (isModuleOne)
                    {
                        Send("VSG1;WAVE:EXEC OFF;WLIST:COUNT:DISABLE WSEG1");
                        CheckForError();
                        Send("VSG1;POW:STAT OFF");
                        CheckForError();
                    }
                    else
                    {
                        Send("VSG12;WAVE:EXEC OFF;WLIST:COUNT:DISABLE WSEG1");
                        CheckForError();
                        Send("VSG12;POW:STAT OFF");
                        CheckForError();
                    }
                }
            }
            else
            {
                string errMsg = "";
                int ret;

                if (rfEnable)
                {
                    AddDriverLog("LP_SetFrameCnt", "Pre-call,numOfFramesZeroForContinuous: " + numOfFramesZeroForContinuous);
                    ret = LP_SetFrameCnt(numOfFramesZeroForContinuous);
                    if (ret != 0)
                    {
                        errMsg = getErrorMessage(ret);
                        AddDriverLog("IQapi LP_SetFrameCnt Failed.", "Post-call,errMsg: " + errMsg);
                        throw new WCNCustomException(errMsg);
                    }

                }
                int enable = rfEnable ? 1 : 0;
                AddDriverLog("LP_EnableVsgRF", "Pre-call,enable: " + enable);
                ret = LP_EnableVsgRF(enable);
                if (ret != 0)
                {
                    errMsg = getErrorMessage(ret);
                    AddDriverLog("IQapi LP_EnableVsgRF Failed.", "Post-call,errMsg: " + errMsg);
                    throw new WCNCustomException(errMsg);
                }
            }
        }

        /// <summary>
        /// SCPI mode polls WAVE:RCOUNT? with no time bound until the remaining count reads 0, then
        /// halts playback. NxN mode calls LP_TxDone every 50 ms for roughly 20 s at most, and
        /// returns true even if it never reported 0.
        /// </summary>
        public bool VSGSentDone()
        {
            if (!isRxNxN)
            {
                string WavecountOut;
                uint Wavecount;
                do
                {
                    Send("WAVE:RCOUNT?");
                    WavecountOut = Receive();
                    // Convert.ToUInt32 throws if the reply is not a plain unsigned number.
                    Wavecount = Convert.ToUInt32(WavecountOut);
                } while (Wavecount != 0);
                if (isModuleOne)
                    Send("VSG1;WAVE:EXEC OFF;WLIST:COUNT:DISABLE WSEG1");
                else
                    Send("VSG12;WAVE:EXEC OFF;WLIST:COUNT:DISABLE WSEG1");
            }
            else
            {
                int totalTime = 50;
                int sleep = 50;
                while (totalTime <= 20000)
                {
                    AddDriverLog("LP_TxDone", "Pre-call,None");
                    int ret = LP_TxDone();
                    if (ret == 0)
                    {
                        break;
                    }
                    Thread.Sleep(sleep);
                    totalTime += sleep;
                }
                return true;
            }//else
            return true;
        }

        /// <summary>
        /// Opens the interface only if it is closed. The ID is accepted from the first reply or,
        /// failing that, from one more read; if neither holds IQXEL, it throws with the last reply.
        /// Capture times then default to 4 ms and 9 ms unless CaptureTime sets both. Port
        /// correction state is cleared last.
        /// </summary>
        public void ConnectToTester(bool wlan = false)
        {
            if (!HWInterface.IsOpen())
            {
                HWInterface.Open();
            }
            Send("*IDN?");
            string response = Receive();
            if (!response.Contains("IQXEL"))
            {
                response = Receive();
            }
            if (!response.Contains("IQXEL"))
            {
                throw new WCNCustomException("Connection failed to Litepoint IQxel! Response to ID query was: " + response);
            }

            string val = GetConfigOptionString("CaptureTime");
            //defaults
            captureTimeOfdm = 0.004;
            captureTimeDsss = 0.009;

            if (val != null)
            {
                double temp = Convert.ToDouble(val);
                //assume they changed just one setting for this TI
                captureTimeOfdm = captureTimeDsss = temp;
            }

            TurnOffCorrectionStateOnAllRFPorts();
        }

        public void DisconnectToTester()
        {
            HWInterface.Close();
        }

        public string GetTesterVersion()
        {
            Send("*IDN?");
            string val = Receive();
            return val;
        }

        public bool ScpiProtocolEnabled()
        {
            return false;
        }
        
        /// <summary>
        /// Queries ERR:ALL? and splits the reply at commas. A first field other than 0 throws,
        /// using the second field as the message.
        /// </summary>
        protected void CheckForError()
        {
            base.WriteString(@"ERR:ALL?");
            string[] s = base.ReadString().Split(new char[] { ',' });

            if (s[0] != "0")
            {
                throw new WCNCustomException(String.Format("Error communicating with the device or command not accepted, error message: {0}", s[1]));
            }
        }
        /// <summary>
        /// Any failure here, including a CheckForError throw, is swallowed, so connection and
        /// routing carry on.
        /// </summary>
        protected void TurnOffCorrectionStateOnAllRFPorts()
        {
            try
            {
                Send("ROUT1;PORT:CORR:CLE:ALL");
                CheckForError();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Reads ERR:ALL? until the first field is 0. The counter starts at 3 and is checked right
        /// after each read, so reaching a third read throws with that reply's second field even if
        /// its first field is 0.
        /// </summary>
        protected void ClearError()
        {
            int attempt = 3;
            String[] s;

            do
            {
                base.WriteString(@"ERR:ALL?");
                s = base.ReadString().Split(new char[] { ',' });
                attempt--;
                if (attempt <= 0)
                {
                    throw new WCNCustomException(String.Format("Could not clear error, error message: {0}", s[1]));
                }
            } while (s[0] != "0");
        }
        protected void Send(String s)
        {
            base.WriteString(s);
        }
        protected void Send(Byte[] buff)
        {
            foreach (byte b in buff)
            {
                base.WriteByte(b);
            }
        }
        /// <summary>
        /// Removes the two-character text backslash-n and all NUL characters from the reply.
        /// </summary>
        protected string Receive()
        {
            string val = base.ReadString();

            val = val.Replace("\\n", "");
            val = val.Replace("\0", "");

            return val;
        }
        /// <summary>
        /// Expected stream: an integer status of up to 10 characters ended by a comma, which must
        /// be 0. Then comes '#', one digit giving how many length digits follow (at most 6), the
        /// length digits, and that many data bytes. Example: 0,#3512 followed by 512 bytes returns
        /// a 512-byte array.
        /// </summary>
        protected byte[] ReceiveByteArray()
        {
            //read in the header
            char[] cBuff = new char[10];
            int ii = 0;
            for (; ii < 10; ii++)
            {
                cBuff[ii] = (char)base.ReadByte();
                if (cBuff[ii] == ',')
                {
                    cBuff[ii] = '\0';
                    break;
                }
            }
            string header = new string(cBuff, 0, ii);
            int result = 0;
            if (!int.TryParse(header, out result))
            {
                // The message shows result, which TryParse leaves at 0 on failure, not the header
                // text.
                throw new WCNCustomException("Arbitrary Array Block receive: status value not integer: " + result);
            }
            if (0 != result)
            {
                throw new WCNCustomException("Arbitrary Array Block receive: bad status: " + result);
            }

            //result = 0, keep reading
            byte a = base.ReadByte();  // Read the "#". For most instruments will be "#" for DWFORM...
            if (a != Convert.ToByte('#'))
            {
                throw new WCNCustomException("Arbitrary Array Block receive: Unexpected character: " + a);
            }
            byte b = base.ReadByte();           // Read # of next digits
            // ASCII digit to number: '3' (51) minus 48 gives 3.
            int lengthNumLen = Convert.ToInt32(b - 48);

            if (lengthNumLen > 6)
            {
                throw new WCNCustomException("Arbitrary Array Block receive: Number Length Digits too big: " + lengthNumLen);
            }

            int numChars = 0;
            for (ii = 0; ii < lengthNumLen; ii++)
            {
                byte numChar = base.ReadByte();
                numChars *= 10;
                // Builds the length from ASCII digits, most significant first: '5','1','2' gives
                // 512.
                numChars += Convert.ToInt32(numChar - 48);
            }

            // 98258 is the largest it should be (32k*3 for waveform data, + 16 for storage)
            // (10k for other data? 98258 + 20k = 118258 + however the fudge they need)
            if (numChars > 98320)
            {
                throw new WCNCustomException("Arbitrary Array Block receive: Length too big: " + numChars);
            }

            byte[] bytes = new byte[numChars];

            for (ii = 0; ii < numChars; ii++)
            {
                bytes[ii] = base.ReadByte();
            }
            return bytes;
        }
        protected byte ReceiveByte()
        {
            return base.ReadByte();
        }
        /// <summary>
        /// Reads each 4-byte group as a float in machine byte order, so 8 bytes give 2 values. The
        /// length must be a multiple of 4, or BitConverter.ToSingle throws on the final partial
        /// group.
        /// </summary>
        protected double[] convertBytesToDoubles(byte[] buff)
        {
            double[] values = new double[buff.Length / 4];

            for (int ii = 0; ii < buff.Length; ii += 4)
            {
                float val = BitConverter.ToSingle(buff, ii);
                values[ii / 4] = Convert.ToDouble(val);
            }
            return values;
        }
        /// <summary>
        /// Returns null rather than throwing when the key is absent; callers decide whether that is
        /// fatal.
        /// </summary>
        protected string GetConfigOptionString(string optionName)
        {
            string ret = null;
            if (OptionalConfigureInfoList.ContainsKey(optionName))
            {
                ret = OptionalConfigureInfoList[optionName];
            }
            return ret;
        }

        /// <summary>
        /// For IQXEL units, LEFT routes RF1 and RIGHT routes RF2 to the generator, and the method
        /// returns without CheckForError and without touching isModuleOne. Otherwise RFPort must be
        /// 1 to 8. Odd values use module one (ROUT1/VSG1) on RF1A to RF4A, and even values use
        /// module two (ROUT12/VSG12) on RF1B to RF4B; e.g. 4 routes RF2B to VSG12. Other numbers
        /// send no routing command but still run CheckForError.
        /// </summary>
        protected void SetRFPortVSG()
        {
            TurnOffCorrectionStateOnAllRFPorts();

            if (IsEquipmentLPIQXEL())
            {
                IQV_PORT_ENUM rfPort = GetRFPortConfig;

                switch (rfPort)
                {
                    case IQV_PORT_ENUM.IQV_PORT_OFF:
                        Send("ROUT1;PORT:RES RF1,OFF");
                        break;
                    case IQV_PORT_ENUM.IQV_PORT_LEFT:
                        Send("ROUT1;PORT:RES RF1,VSG");
                        break;
                    case IQV_PORT_ENUM.IQV_PORT_RIGHT:
                        Send("ROUT1;PORT:RES RF2,VSG");
                        break;
                    default:
                        break;

                }
                return;
            }

            string cfgRFPort = GetConfigOptionString("RFPort");

            rfPort = Int32.Parse(cfgRFPort);

            if (String.IsNullOrEmpty(cfgRFPort))
            {
                throw new WCNCustomException("Failed to find RF Port information");
            }

            switch (cfgRFPort)
            {
                case "1":
                    Send("ROUT1;PORT:RES RF1A,VSG1");
                    break;
                case "2":
                    Send("ROUT12;PORT:RES RF1B,VSG12");
                    break;
                case "3":
                    Send("ROUT1;PORT:RES RF2A,VSG1");
                    break;
                case "4":
                    Send("ROUT12;PORT:RES RF2B,VSG12");
                    break;
                case "5":
                    Send("ROUT1;PORT:RES RF3A,VSG1");
                    break;
                case "6":
                    Send("ROUT12;PORT:RES RF3B,VSG12");
                    break;
                case "7":
                    Send("ROUT1;PORT:RES RF4A,VSG1");
                    break;
                case "8":
                    Send("ROUT12;PORT:RES RF4B,VSG12");
                    break;
                default:
                    break;
            }

            CheckForError();

            // Recomputed here so later VSG commands carry the module prefix that matches the
            // chosen port.
            isModuleOne = IsModuleOneActive();
        }

        /// <summary>
        /// Also stores its answer in isModuleOne. It reads the rfPort number, so it means something
        /// only after the numbered routing path has parsed RFPort. Example: rfPort 5 gives module
        /// one and 6 gives module two.
        /// </summary>
        protected bool IsModuleOneActive()
        {
            if (!isIQXEL)
            {
                if (rfPort == 1 || rfPort == 3 || rfPort == 5 || rfPort == 7)
                {
                    isModuleOne = true;  //these are all module 1
                }
                else
                {
                    isModuleOne = false; //these are module 2
                }
            }
            else
            {
                //all IQXEL modules are module 1
                isModuleOne = true;
            }

            return isModuleOne;
        }

        /// <summary>
        /// Same routing rules as SetRFPortVSG with the analyzer as target. Here the IQXEL branch
        /// also checks each routing command with CheckForError.
        /// </summary>
        protected void SetRFPortVSA()
        {
            TurnOffCorrectionStateOnAllRFPorts();

            if (IsEquipmentLPIQXEL())
            {
                IQV_PORT_ENUM rfPort = GetRFPortConfig;
                
                switch (rfPort)
                {
                    case IQV_PORT_ENUM.IQV_PORT_OFF:
                        Send("ROUT1;PORT:RES RF1,OFF");
                        CheckForError();
                        break;
                    case IQV_PORT_ENUM.IQV_PORT_LEFT:
                        Send("ROUT1;PORT:RES RF1,VSA");
                        CheckForError();
                        break;
                    case IQV_PORT_ENUM.IQV_PORT_RIGHT:
                        Send("ROUT1;PORT:RES RF2,VSA");
                        CheckForError();
                        break;
                    default:
                        break;

                }
                return;
            }

            string cfgRFPort = GetConfigOptionString("RFPort");
            rfPort = Int32.Parse(cfgRFPort);

            if (String.IsNullOrEmpty(cfgRFPort))
            {
                throw new WCNCustomException("Failed to find RF Port information");
            }

            switch (cfgRFPort)
            {
                case "1":
                    Send("ROUT1;PORT:RES RF1A,VSA1");
                    break;
                case "2":
                    Send("ROUT12;PORT:RES RF1B,VSA12");
                    break;
                case "3":
                    Send("ROUT1;PORT:RES RF2A,VSA1");
                    break;
                case "4":
                    Send("ROUT12;PORT:RES RF2B,VSA12");
                    break;
                case "5":
                    Send("ROUT1;PORT:RES RF3A,VSA1");
                    break;
                case "6":
                    Send("ROUT12;PORT:RES RF3B,VSA12");
                    break;
                case "7":
                    Send("ROUT1;PORT:RES RF4A,VSA1");
                    break;
                case "8":
                    Send("ROUT12;PORT:RES RF4B,VSA12");
                    break;
                default:
                    break;
            }
            CheckForError();
            isModuleOne = IsModuleOneActive();
        }

        /// <summary>
        /// Sends *IDN? and looks for IQXL in the upper-cased reply, so case does not matter. The
        /// outcome is also stored in isIQXEL.
        /// </summary>
        protected bool IsEquipmentLPIQXEL()
        {
            base.WriteString("*IDN?");
            string model = base.ReadString();
            if (model.ToUpper().Contains("IQXL"))
            {
                isIQXEL = true;
                return true;
            }
            else
            {
                isIQXEL = false;
                return false;
            }
        }
        /// <summary>
        /// Throws with a hint naming the config entry when WaveFilePath is missing or empty.
        /// </summary>
        protected string GetWavefilePathConfig()
        {
            string path = GetConfigOptionString("WaveFilePath");
            if (String.IsNullOrEmpty(path))
            {
                throw new WCNCustomException("Failed to find wavefilePath.  Please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=\"WaveFilePath\" Value =\"Full Path Name\" />");
            }
            return path;
        }

        /// <summary>
        /// Skips the upload if the file can already be opened on the instrument. Otherwise it
        /// changes to /user, opens the bare file name for binary write, and sends MMEM:FWR followed
        /// by a definite-length block and CR LF. The file is then closed with MMEM:FCL.
        /// </summary>
        protected void loadExternalFile(String fname)
        {
            //check if file already exists on instrument
            if (checkForUserFile(fname))
            {
                return;
            }
            //just in case the path with filename is wrong ...
            if (!File.Exists(fname))
            {
                throw new Exception("File: " + fname + " does not exist!");
            }
            //create/open file on instrument for writing
            if (isModuleOne)
            {
                Send("VSG1; MMEM:CDIR '/user'");
            }
            else
            {
                Send("VSG12; MMEM:CDIR '/user'");
            }

            Send("MMEM:FOP '" + Path.GetFileName(fname) + "' , 'wb'");

            //load file bits
            String header = "MMEM:FWR ";
            byte[] buffHeader = new byte[header.Length];
            for (int ii = 0; ii < buffHeader.Length; ii++)
            {
                // Each char is cast straight to a byte, which holds for the ASCII command text.
                buffHeader[ii] = (byte)header[ii];
            }

            byte[] buffContents = File.ReadAllBytes(fname);

            //this bit is blah#6 011760 (for example)
            String lenStr = buffContents.Length.ToString();
            int lenStrLen = lenStr.Length;
            byte[] buffLenStrBytes = new byte[1 + 1 + lenStrLen];
            buffLenStrBytes[0] = (byte)'#';
            buffLenStrBytes[1] = (byte)Convert.ToChar(lenStrLen.ToString());
            for (int ii = 0; ii < lenStrLen; ii++)
            {
                buffLenStrBytes[ii + 2] = (byte)lenStr[ii];
            }

            byte[] endBits = new byte[2];
            endBits[0] = (byte)'\r';    //0x0D
            endBits[1] = (byte)'\n';    //0x0A 

            byte[] totalBytes = new byte[buffHeader.Length + buffLenStrBytes.Length + buffContents.Length + endBits.Length];
            Buffer.BlockCopy(buffHeader, 0, totalBytes, 0, buffHeader.Length);
            Buffer.BlockCopy(buffLenStrBytes, 0, totalBytes, buffHeader.Length, buffLenStrBytes.Length);
            Buffer.BlockCopy(buffContents, 0, totalBytes, buffHeader.Length + buffLenStrBytes.Length, buffContents.Length);
            Buffer.BlockCopy(endBits, 0, totalBytes, buffHeader.Length + buffLenStrBytes.Length + buffContents.Length, endBits.Length);


            // Goes out one byte at a time through WriteByte.
            Send(totalBytes);

            //close file
            Send("MMEM:FCL");
        }

        /// <summary>
        /// Throws with a config hint when the rate name has no non-empty entry.
        /// </summary>
        protected string GetWavefileName(string rateName)
        {
            string val = GetConfigOptionString(rateName);
            if (String.IsNullOrEmpty(val))
            {
                throw new WCNCustomException("Failed to find wavefile name: " + rateName + ".  Please add an entry to the test instrument config file <OptionalConfigInfoList> section : <InfoItem Name=\"" + rateName + "\" Value =\"wave file name\" />");
            }
            return val;
        }
        protected string getLoadedWaveformPath(string path, string waveFilename)
        {
            string ret = null;
            //check if path is to a file (by matching the 2nd char as ":")
            if (Regex.IsMatch(path.Substring(0, 2), @".:"))
            {
                //this is a full path and filename so we need to load it onto the instrument drive
                loadExternalFile(path + waveFilename);
                ret = "\"\\user\\" + waveFilename + "\"";
            }
            else
            {
                //this is just a path so tack on the file name onto the path
                ret = "\"" + path + waveFilename + "\"";
            }
            return ret;
        }

        #region "Private Member"

        /// <summary>
        /// parses the "RFPort" entry in the file for LEFT or RIGHT port
        /// </summary>
        /// <returns></returns>
        private IQV_PORT_ENUM getRFPortConfigFromFile()
        {
            IQV_PORT_ENUM ret;
            string command = this.GetConfigOptionString("RFPort");
            if (String.IsNullOrEmpty(command))
            {
                throw new WCNCustomException("Failed to find RF Port information");
            }

            switch (command.ToUpper())
            {
                case "LEFT":
                    ret = IQV_PORT_ENUM.IQV_PORT_LEFT;
                    break;
                case "RIGHT":
                    ret = IQV_PORT_ENUM.IQV_PORT_RIGHT;
                    break;
                default:
                    // Any value other than LEFT or RIGHT (after upper-casing) falls back to LEFT.
                    ret = IQV_PORT_ENUM.IQV_PORT_LEFT;
                    break;
            }
            return ret;

        }

        /// <summary>
        /// Clears status with *CLS, tries to open the file in /user for reading, then reads *ESR?.
        /// A value of 0 means no error was flagged, so the file exists and is closed again. Any
        /// other value leads to ClearError and a false return.
        /// </summary>
        private bool checkForUserFile(string fname)
        {
            //in case any error is already queued
            Send("*CLS");
            //open a file on the instrument for read to ensure files exist
            if (isModuleOne)
            {
                Send("VSG1; MMEM:CDIR '/user'; MMEM:FOP '" + Path.GetFileName(fname) + "','r'");
            }
            else
            {
                Send("VSG12; MMEM:CDIR '/user'; MMEM:FOP '" + Path.GetFileName(fname) + "','r'");
            }

            Send("*ESR?");
            String result = Receive();

            if (Convert.ToInt32(result) == 0)
            {
                //close it
                Send("MMEM:FCL");
                return true;
            }
            //error exists, clear it
            ClearError();
            return false;

        }

        #endregion    //"Private Member"
        /// <summary>
        /// This method and the two after it only throw WCNCustomException.
        /// </summary>
        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath,
            double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle)
        {
            wavefileMemoryHandle = null;
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK,
            double signalLeveldBm, double frequencyHz,
            int numOfFramesZeroForContinuous)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        public bool WaveformGenerationStop(bool forceStop)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }
    }

}
