/*
 * Wraps WLAN and IQ-capture test commands as static calls to the connected target. Most methods
 * fill a parameter object, turn it into a sorted list with
 * CommandObjectParser.GetSortedListFromCommandObject, and pass the command name, that list and the
 * object to TargetFactory.Target.MSMMDMTarget.CallAPI. The byte that CallAPI returns is either
 * passed back, compared with 1 to decide whether to read response fields, or discarded. Response
 * objects are sent alongside the parameters, and their byte buffers are copied into int or double
 * arrays with Buffer.BlockCopy. The static properties are shared settings with no logic of their
 * own, and none of the methods here read them. The methods keep no state between calls, so the
 * order of create, add, complete and read calls is left to the caller.
 */
using System;
using System.Linq;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.WLAN.Controls.LoadDUT;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.Common
{
    /// <summary>
    /// Only static members, so it is never instantiated and every value it holds is shared by the
    /// whole process.
    /// </summary>
    class WlanCommand
    {
        public enum nv_type
        {
            NV_COMMON_WLAN_SET_PHYRFMODE,
            NV_COMMON_PHY_PARAMS_SET
        }

        /// <summary>
        /// Get or Set TLV version from UImode file
        /// </summary>
        public static int TlvVer
        {
            // Plain static auto-property: every caller sees the last value assigned, there is no
            // validation, and it reads 0 until something sets it.
            get;
            set;
        }

        /// <summary>
        /// Get or Set Chipset from UImode file
        /// </summary>
        public static string Chipset
        {
            // Like the other string settings below, this is null until assigned.
            get;
            set;
        }

        /// <summary>
        /// Get or Set target BW from PhyRfMode of UImode file
        /// </summary>
        public static string phyRfMode
        {
            get;
            set;
        }

        /// <summary>
        /// Get or Set TxPhyID from UImode file
        /// </summary>
        public static string txPhyID
        {
            get;
            set;
        }

        /// <summary>
        /// Get or Set TxPhyID for 2nd chain from UImode file
        /// </summary>
        public static string txPhyID2
        {
            get;
            set;
        }

        /// <summary>
        /// Get or Set RxPhyID from UImode file
        /// </summary>
        public static string rxPhyID
        {
            get;
            set;
        }

        /// <summary>
        /// Get or Set RxPhyID for 2nd chain from UImode file
        /// </summary>
        public static string rxPhyID2
        {
            get;
            set;
        }

        /// <summary>
        /// Get or Set TX WiFiStandard from UImode file
        /// </summary>
        public static string txWifiStandard
        {
            get;
            set;
        }

        /// <summary>
        /// Get or Set RX WiFiStandard from UImode file
        /// </summary>
        public static string rxWifiStandard
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a LoadDUTIn and returns CallAPI's status byte unchanged, without passing a log
        /// string.
        /// </summary>
        public static byte LoadDut(string deviceId, string deviceLib)
        {
            string command = "QLIB_FTM_WLAN_Pritebex_LoadDUT";
            LoadDUTIn prmLoadDUT = new LoadDUTIn();
            // deviceId is parsed as hexadecimal, so "1A" becomes 26. A string that is not hex
            // makes Convert throw FormatException before any call is made.
            prmLoadDUT.DeviceID = Convert.ToInt32(deviceId, 16);
            prmLoadDUT.DeviceLibrary = deviceLib;
            prmLoadDUT.EEPROMType = 0;

            // The board data path is a single space, not an empty string, and EEPROMType is fixed
            // at 0.
            prmLoadDUT.BoardDataPath = " ";

            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, CommandObjectParser.GetSortedListFromCommandObject(prmLoadDUT), prmLoadDUT);
        }

        /// <summary>
        /// Sends an 8-bit opcode. AddTLV2Create16 below is the same call with a 16-bit code and its
        /// own command name.
        /// </summary>
        public static byte AddTLV2Create(byte tlvopcode, ref string log)
        {
            string command = "QLIB_FTM_WLAN_TLV2_Create";
            string rspLog = string.Empty;

            TlvCreate prmTlvCreate = new TlvCreate();
            prmTlvCreate.Code = tlvopcode;

            // The caller's log goes in the first ref slot. rspLog is local, so whatever is written
            // to it is dropped.
            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog, CommandObjectParser.GetSortedListFromCommandObject(prmTlvCreate), prmTlvCreate);
        }

        public static byte AddTLV2Create16(ushort tlvopcode, ref string log)
        {
            string command = "QLIB_FTM_WLAN_TLV2_Create16";
            string rspLog = string.Empty;

            TlvCreate16 prmTlvCreate16 = new TlvCreate16();
            prmTlvCreate16.Code = tlvopcode;

            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog, CommandObjectParser.GetSortedListFromCommandObject(prmTlvCreate16), prmTlvCreate16);
        }

        /// <summary>
        /// Only the key and its string value are sent. The value must be non-empty, and nothing
        /// checks the key.
        /// </summary>
        public static byte AddTLV2Param(string key, string value, ref string log)
        {
            string command = "QLIB_FTM_WLAN_TLV2_AddParam";
            string rspLog = string.Empty;

            // Both null and "" are rejected here, before the target is contacted.
            if (string.IsNullOrEmpty(value))
            {
                throw new WLANTestInputException(key + ": value cannot be null !");
            }

            TlvParam prmTlvParam = new TlvParam();
            prmTlvParam.Key = key;
            prmTlvParam.Data = value;

            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog, CommandObjectParser.GetSortedListFromCommandObject(prmTlvParam), prmTlvParam);
        }

        /// <summary>
        /// bufferSize is sent separately from buffer and is not compared with buffer.Length here,
        /// so the caller has to keep the two consistent.
        /// </summary>
        public static byte AddTLV2ParamBlock(string key, byte[] buffer, int bufferSize, ref string log)
        {
            string command = "QLIB_FTM_WLAN_TLV2_AddParamBlock";
            string rspLog = string.Empty;

            TlvParam2 prmTlvParam2 = new TlvParam2();
            prmTlvParam2.Key = key;
            prmTlvParam2.BufferSize = bufferSize;
            prmTlvParam2.Buffer = buffer;

            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog, CommandObjectParser.GetSortedListFromCommandObject(prmTlvParam2), prmTlvParam2);
        }

        /// <summary>
        /// Needs no parameter object, so it uses the CallAPI overload that takes only the command
        /// and the two logs.
        /// </summary>
        public static byte AddTLV2Complete(ref string log)
        {
            string command = "QLIB_FTM_WLAN_TLV2_Complete";
            string rspLog = string.Empty;
            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog);
        }

        /// <summary>
        /// Reads one response field by key. An empty string is returned when CallAPI does not
        /// return 1, so "" is both the failure result and a possible empty value.
        /// </summary>
        public static string GetTLV2RspParam(string key, ref string log)
        {
            string command = "QLIB_FTM_WLAN_TLV2_GetRspParam";
            string rspLog = string.Empty;

            TlvParam prmTlvParam = new TlvParam();
            prmTlvParam.Key = key;
            // Data is pre-filled with 8192 spaces, so the parameter string sent for this call has
            // that length rather than being empty.
            prmTlvParam.Data = new string(' ', 8192);

            TlvResponse prmTlvResponse = new TlvResponse();
            prmTlvResponse.Data = "";

            // Unlike the Add methods, rspLog takes the first ref slot and the caller's log the
            // second. The two are joined only on success.
            if (TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref rspLog, ref log,
                 CommandObjectParser.GetSortedListFromCommandObject(prmTlvParam), prmTlvParam,
                 CommandObjectParser.GetSortedListFromCommandObject(prmTlvResponse), prmTlvResponse) != 1)
            {
                return "";
            }
            // For example, rspLog "A" and log "B" give "A : B". On failure the log is left as the
            // call wrote it.
            log = rspLog + " : " + log;
            return prmTlvResponse.Data;
        }

        /// <summary>
        /// Returns CallAPI's status byte. The response object carries the caller's data array, so
        /// that same array reference is what the call receives.
        /// </summary>
        public static byte GetTLV2RspParamBlock(string key, int bufferSize, ref byte[] data, ref string log)
        {
            string command = "QLIB_FTM_WLAN_TLV2_GetRspParamBlock";
            string rspLog = string.Empty;

            TlvParam2 prmTlvParam2 = new TlvParam2();
            prmTlvParam2.Key = key;
            prmTlvParam2.BufferSize = bufferSize;
            // The request buffer is a one-byte array, and the size to read is given by bufferSize.
            prmTlvParam2.Buffer = new byte[1];

            TlvResponse1 prmTlvResponse1 = new TlvResponse1();
            prmTlvResponse1.Data = data;

            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref rspLog, ref log,
                 CommandObjectParser.GetSortedListFromCommandObject(prmTlvParam2), prmTlvParam2,
                 CommandObjectParser.GetSortedListFromCommandObject(prmTlvResponse1), prmTlvResponse1);
        }

        /// <summary>
        /// Both logs are local and the status byte is ignored, so a failure is invisible to the
        /// caller.
        /// </summary>
        public static void SetWLANInstance(string value)
        {
            string command = "QLIB_FTM_WLAN_SetInstance";
            string rspLog = string.Empty;
            string log = string.Empty;
            TlvParam1 prmTlvParams = new TlvParam1();
            // value is parsed as decimal. "2" gives 2, and non-numeric or negative text throws
            // before the call.
            prmTlvParams.Key = Convert.ToUInt32(value);
            TargetFactory.Target.MSMMDMTarget.CallAPI(command,ref rspLog,ref log,CommandObjectParser.GetSortedListFromCommandObject(prmTlvParams), prmTlvParams);
            return;
        }

        /// <summary>
        /// Same pattern as the TLV2 methods above, but it calls the TLV command family. The
        /// AddParam variant also rejects a null or empty value.
        /// </summary>
        public static byte AddTLVCreate(byte tlvopcode, ref string log)
        {
            string command = "QLIB_FTM_WLAN_TLV_Create";
            string rspLog = string.Empty;

            TlvCreate prmTlvCreate = new TlvCreate();
            prmTlvCreate.Code = tlvopcode;

            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog, CommandObjectParser.GetSortedListFromCommandObject(prmTlvCreate), prmTlvCreate);
        }

        public static byte AddTLVParam(string key, string value, ref string log)
        {
            string command = "QLIB_FTM_WLAN_TLV_AddParam";
            string rspLog = string.Empty;

            if (string.IsNullOrEmpty(value))
            {
                throw new WLANTestInputException(key + ": value cannot be null !");
            }

            TlvParam prmTlvParam = new TlvParam();
            prmTlvParam.Key = key;
            prmTlvParam.Data = value;

            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog, CommandObjectParser.GetSortedListFromCommandObject(prmTlvParam), prmTlvParam);
        }

        public static byte AddTLVParamBlock(string key, byte[] buffer, int bufferSize, ref string log)
        {
            string command = "QLIB_FTM_WLAN_TLV_AddParamBlock";
            string rspLog = string.Empty;

            TlvParam2 prmTlvParam2 = new TlvParam2();
            prmTlvParam2.Key = key;
            prmTlvParam2.BufferSize = bufferSize;
            prmTlvParam2.Buffer = buffer;

            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog, CommandObjectParser.GetSortedListFromCommandObject(prmTlvParam2), prmTlvParam2);
        }

        public static byte AddTLVComplete(ref string log)
        {
            string command = "QLIB_FTM_WLAN_TLV_Complete";
            string rspLog = string.Empty;
            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog);
        }

        /// <summary>
        /// Same flow as GetTLV2RspParam, returning "" when CallAPI does not return 1.
        /// </summary>
        public static string GetTLVRspParam(string key, ref string log)
        {
            string command = "QLIB_FTM_WLAN_TLV_GetRspParam";
            string rspLog = string.Empty;

            TlvParam prmTlvParam = new TlvParam();
            prmTlvParam.Key = key;
            prmTlvParam.Data = new string(' ', 8192);

            TlvResponse prmTlvResponse = new TlvResponse();
            prmTlvResponse.Data = "";

            if (TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref rspLog, ref log,
                 CommandObjectParser.GetSortedListFromCommandObject(prmTlvParam), prmTlvParam,
                 CommandObjectParser.GetSortedListFromCommandObject(prmTlvResponse), prmTlvResponse) != 1)
            {
                return "";
            }
            // Joins the logs with no separator, so "A" and "B" become "AB", unlike the " : " used
            // by the TLV2 variant.
            log = rspLog + log;
            return prmTlvResponse.Data;
        }

        /// <summary>
        /// Sends saveOption and the file name as one parameter object and returns the status byte.
        /// How saveOption is interpreted is left to the target.
        /// </summary>
        public static byte SaveBDF(uint saveOption, string fName, ref string log)
        {
            string command = "QLIB_FTM_WLAN_Pritebex_Save_BDF";
            string rspLog = string.Empty;

            TlvParam3 prmTlvParams = new TlvParam3();
            prmTlvParams.Key = saveOption;
            prmTlvParams.Data = fName;

            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog, CommandObjectParser.GetSortedListFromCommandObject(prmTlvParams), prmTlvParams);            
        }

        public static byte SetIQData(int[] I, int[] Q, int captureSize, string rxMode)
        {
            string command = "QMCC_FTM_IQ_Capture_Set_Data";
            string rspLog = string.Empty;
            string log = string.Empty;

            IQParam prmIQSetData = new IQParam();
            prmIQSetData.BufferSize = captureSize;
            // Four bytes per int, so captureSize 512 gives 2048-byte buffers.
            prmIQSetData.BufferI = new byte[captureSize * 4];
            prmIQSetData.BufferQ = new byte[captureSize * 4];

            // rxMode "2" or "3" selects 240e3. Every other value, including null, selects 120e3.
            if (rxMode == "1")
            {
                prmIQSetData.SampleRate = 120e3;
            }
            else if((rxMode == "2") || (rxMode == "3")) //160 has the same SampleRate as 80
            {
                prmIQSetData.SampleRate = 240e3;
            }
            else if (rxMode == "0")
            {
                prmIQSetData.SampleRate = 120e3;
            }
            else            
            {
                prmIQSetData.SampleRate = 120e3;
            }

            // For example, rxMode "2" with captureSize 1024 ends at 480e3, and rxMode "0" with
            // 1024 ends at 240e3.
            if (captureSize == 1024)
            {
                prmIQSetData.SampleRate = prmIQSetData.SampleRate * 2;//the 1024 point for tone is for 80&160 loopback test
            }
            Buffer.BlockCopy(I, 0, prmIQSetData.BufferI, 0, prmIQSetData.BufferI.Length);
            Buffer.BlockCopy(Q, 0, prmIQSetData.BufferQ, 0, prmIQSetData.BufferI.Length);

            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref rspLog, ref log, CommandObjectParser.GetSortedListFromCommandObject(prmIQSetData), prmIQSetData);            
        }

        /// <summary>
        /// Fetches an FFT of size points and copies it into the caller's arrays. The status is not
        /// returned, so on failure the arrays are left as they were and CtoN stays 0.0.
        /// </summary>
        public static void GetFreqDomain(ref double[] data, ref double[] freqs, int size, out double CtoN)
        {
            string command = "QMCC_FTM_IQ_Capture_GetFreqDomain";
            string log = string.Empty;
            string rspLog = string.Empty;

            IQResponseFreqDomain prmIQResponseFreqDomain = new IQResponseFreqDomain();
            prmIQResponseFreqDomain.FftSize = size;
            // Eight bytes per double: size 256 needs 2048-byte buffers, and data and freqs must
            // each hold at least size doubles for the copy below.
            prmIQResponseFreqDomain.ShiftedFFT = new byte[size * 8];
            prmIQResponseFreqDomain.Freq = new byte[size * 8];
            prmIQResponseFreqDomain.Cnr = 0;
            // An out parameter must be assigned on every path, so it is set to 0.0 before the call
            // in case the call fails.
            CtoN = 0.0;
            if (TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref rspLog, ref log, 
                    null, null,
                    CommandObjectParser.GetSortedListFromCommandObject(prmIQResponseFreqDomain), prmIQResponseFreqDomain) == 1)
            {
                Buffer.BlockCopy(prmIQResponseFreqDomain.ShiftedFFT, 0, data, 0, size * 8);
                Buffer.BlockCopy(prmIQResponseFreqDomain.Freq, 0, freqs, 0, size * 8);
                CtoN = prmIQResponseFreqDomain.Cnr;
            }
        }

        /// <summary>
        /// Sends no parameters and only a response object. The status is ignored, so 0 comes back
        /// if the call never fills FftSize.
        /// </summary>
        public static int GetFFTSize()
        {
            string command = "QMCC_FTM_IQ_Capture_GetFFTRecordSize";
            string log = string.Empty;
            string rspLog = string.Empty;

            IQResponseFftSize prmIQResponse = new IQResponseFftSize();
            prmIQResponse.FftSize = 0;

            TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref rspLog, ref log,
                null, null,
                CommandObjectParser.GetSortedListFromCommandObject(prmIQResponse), prmIQResponse);

            return prmIQResponse.FftSize;
        }

        /// <summary>
        /// Passes windowType through unchanged. Only the enable flag is derived: 0 for type 4 and 1
        /// for any other value, negatives included.
        /// </summary>
        public static void DoWindowing(int windowType)
        {
            string command = "QMCC_FTM_IQ_Capture_DoWindowing";
            string log = string.Empty;
            string rspLog = string.Empty;

            byte enableWindow;

            if (windowType == 4)//rectangular window
            {
                enableWindow = 0;
            }
            else
            {
                enableWindow = 1;
            }

            IQParamDoWindow prmIQ = new IQParamDoWindow();
            prmIQ.Enable = enableWindow;
            prmIQ.WindowType = windowType;

            // The status byte and both logs are discarded.
            TargetFactory.Target.MSMMDMTarget.CallAPI(command , ref rspLog , ref log , CommandObjectParser.GetSortedListFromCommandObject(prmIQ),prmIQ);            
        }

        /// <summary>
        /// Requests a spectral scan with a fixed 512-point record. The out arrays are allocated
        /// before the call, so on failure they are 512 zeros and ssDataLength is 0.
        /// </summary>
        public static byte GetSpectralScan(int bandwidth, double noiseFloor, out int ssDataLength, out double[] ssdata, out double[] ssFreqResult, ref string log)
        {
            string command = "QLIB_FTM_WLAN_Pritebex_GetSpectralScan";
            string rspLog = string.Empty;
            int FFTsize = 512;
            ssdata = new double[FFTsize];
            ssFreqResult = new double[FFTsize];
            ssDataLength = 0;

            IQParamSpectralScan prmIQSpectralScan = new IQParamSpectralScan();
            prmIQSpectralScan.BandwidthMHz = bandwidth;
            prmIQSpectralScan.NoiseFloor = noiseFloor;

            IQResponseFreqDomain prmIQResponseFreqDomain = new IQResponseFreqDomain();
            prmIQResponseFreqDomain.FftSize = FFTsize;
            prmIQResponseFreqDomain.ShiftedFFT = new byte[FFTsize * 8];
            prmIQResponseFreqDomain.Freq = new byte[FFTsize * 8];
            prmIQResponseFreqDomain.Cnr = 0;

            // Here the caller's log is in the first ref slot, as in the Add methods.
            byte result = TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog,
                CommandObjectParser.GetSortedListFromCommandObject(prmIQSpectralScan), prmIQSpectralScan,
                CommandObjectParser.GetSortedListFromCommandObject(prmIQResponseFreqDomain), prmIQResponseFreqDomain);

            if (result == 1)
            {
                // The reported length comes from the response, but the copies below always move
                // exactly 512 doubles (4096 bytes) whatever that length is.
                ssDataLength = prmIQResponseFreqDomain.FftSize;
                Buffer.BlockCopy(prmIQResponseFreqDomain.ShiftedFFT, 0, ssdata, 0, FFTsize * 8);
                Buffer.BlockCopy(prmIQResponseFreqDomain.Freq, 0, ssFreqResult, 0, FFTsize * 8);
            }
            return result;
        }

        /// <summary>
        /// Sends a name, a value and a prePost selector in one parameter object and returns the
        /// status byte.
        /// </summary>
        public static byte WLAN_Pritebex_StickyWrite(string name, uint value, int prePost, ref string log)
        {
            string command = "QLIB_FTM_WLAN_Pritebex_StickyWrite";
            string rspLog = string.Empty;

            IQParamStickyWrite prmIQStickyWrite = new IQParamStickyWrite();
            prmIQStickyWrite.Name = name;
            prmIQStickyWrite.Value = value;
            prmIQStickyWrite.PrePost = prePost;

            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog,
                CommandObjectParser.GetSortedListFromCommandObject(prmIQStickyWrite), prmIQStickyWrite);
        }

        /// <summary>
        /// Reuses the sticky-write parameter type with only Name set, leaving Value and PrePost at
        /// whatever the object starts with.
        /// </summary>
        public static byte WLAN_Pritebex_StickyClear(string name, ref string log)
        {
            string command = "QLIB_FTM_WLAN_Pritebex_StickyClear";
            string rspLog = string.Empty;

            IQParamStickyWrite prmIQStickyWrite = new IQParamStickyWrite();
            prmIQStickyWrite.Name = name;
            return TargetFactory.Target.MSMMDMTarget.CallAPI(command, ref log, ref rspLog,
                CommandObjectParser.GetSortedListFromCommandObject(prmIQStickyWrite), prmIQStickyWrite);
        }


    }

}
