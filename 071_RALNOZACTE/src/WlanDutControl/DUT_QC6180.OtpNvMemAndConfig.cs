/*
 * Drives a WLAN device under test through the process-wide Phone.PhoneInstance, mostly by building
 * TLV2 commands. Most methods follow one order: create a command with an opcode, add named
 * parameters as strings through tlv2AddRspParam, call Complete, and only then read response
 * parameters. Many non-volatile memory operations share opcode 0x10 and are told apart by the
 * NVMEM_actions value. A few methods call dedicated library functions instead, or use the older
 * TLV call set. SetPhyId and WlanWriteCalDataToOTP2 update the inherited PHYID field before
 * sending, so later calls on this object see the new value.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.IO;
using QC.QMSLPhone;

using RALNOZA.TestResource;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {

        /// <summary>
        /// Runs a generic command through the library in one call and passes handlers for power
        /// measurement, frequency error and failure debug data. Results and status come back
        /// through one-element int arrays that the library fills in.
        /// </summary>
        public override void GenericUtfCmd(uint phyId, uint utfCmd, MEASURETYPE measurementCallbackType, uint[] inParams, out uint[] outParams, out int status)
        {
            Phone phne = Phone.PhoneInstance;

            Phone.asyncHandlerPMCallBack ahPM = new Phone.asyncHandlerPMCallBack(asyncPMCB);
            Phone.asyncHandlerSetChainCallBack ahChainMask = new Phone.asyncHandlerSetChainCallBack(asyncSetChainCB);
            Phone.asyncHandlerCWFreqErrCallBack ahCWFrequncyError = new Phone.asyncHandlerCWFreqErrCallBack(asyncFreqErrCB);
            Phone.asyncHandlerDbgCallBack ahExecFailDebugData = new Phone.asyncHandlerDbgCallBack(asyncDbgCB); 
 
            // The 128-entry buffer is later trimmed to the count the library reports, so a
            // reported count of 3 leaves outParams with exactly three entries.
            outParams = new uint[128];
            int[] retparas = new int[1];
            retparas[0] = 0;
            int inParamSize = inParams.Length;
            int[] resultArrSize;
            // The -999 starting value reaches the caller whenever the library does not write a
            // status.
            int[] status_local = new int[1] { -999 };
            resultArrSize = retparas;

            phne.FTM_WLAN_Pritebex_Gen_UTF_Cmd(phyId, utfCmd, inParams, inParamSize, outParams, resultArrSize, (uint)measurementCallbackType, ahPM, ahCWFrequncyError, ahExecFailDebugData, status_local); 

            // Array.Resize keeps the leading entries and drops the rest; a count of zero gives an
            // empty array.
            Array.Resize(ref outParams, resultArrSize[0]);            
            status = status_local[0];
        }

        /// <summary>
        /// Turns a size code and a list of section numbers into the byte size and section bitmask
        /// that the memory-commit call expects.
        /// </summary>
        public override void TxCalMemCommit(byte itemplate, byte iWriteOption, byte iMemSize, byte iCompress, byte iOverwrite, byte[] Section)
        {
            uint writeMemSize = 0;
            uint writeMemSection = 0;
            int i = 0;

            if(writeMemSize == 0)
            {
                i = 0;
            }

            // Size codes 1 to 4 select 1024, 2048, 4096 or 8192 bytes; code 0, and any code above
            // 4, leaves the size at 0.
            if (iMemSize == 0)
            {
                writeMemSize = 0;
            }
            else if (iMemSize == 1)
            {
                writeMemSize = 1024;
            }
            else if (iMemSize == 2)
            {
                writeMemSize = 2048;
            }
            else if (iMemSize == 3)
            {
                writeMemSize = 4096;
            }
            else if (iMemSize == 4)
            {
                writeMemSize = 8192;
            }
            // Reads Section in order and stops at the first zero or after 32 entries, so the array
            // needs a zero terminator or at least 32 elements. Each section number n sets bit n;
            // for example, sections {1, 3, 0} give 0b1010 = 10.
            int Section1 = 0;
            for (i = 0; i < 32; i++)
            {
                if (Section[i] == 0)
                    break;

                Section1 = (int)(Section1 | (1 << (int)Section[i]));
            }

            // The ushort cast keeps only bits 0 to 15, so a section number of 16 or higher sets
            // nothing in the value that is sent.
            writeMemSection = (ushort)Section1;
            Phone phne = Phone.PhoneInstance;
            phne.FTM_WLAN_Pritebex_MEM_COMMIT(itemplate, iWriteOption, writeMemSize, iCompress, iOverwrite, writeMemSection);
        }

        /// <summary>
        /// Sends NVMEM action 2 on opcode 0x10 with no other parameters and reads no response.
        /// </summary>
        public override void otpStreamCommit()
        {
            string tmpStr;
            Phone phne = Phone.PhoneInstance;

            phne.FTM_WLAN_TLV2_Create(0x10);
            tmpStr = Convert.ToString(2);
            tlv2AddRspParam("NVMEM_actions", tmpStr);

            phne.FTM_WLAN_TLV2_Complete();
        }

        /// <summary>
        /// Sends NVMEM action 3 and returns the response text as an unparsed string.
        /// </summary>
        public override void otpStreamList(out string listValue)
        {
            string tmpStr;
            Phone phne = Phone.PhoneInstance;

            phne.FTM_WLAN_TLV2_Create(0x10);
            listValue = "";

            // Query
            tmpStr = Convert.ToString(3);
            tlv2AddRspParam("NVMEM_actions", tmpStr);

            phne.FTM_WLAN_TLV2_Complete();
            listValue = tlv2GetRspParam("");
        }

        /// <summary>
        /// Adds one patch entry to the stream chosen by iStreamID. Parameters go out in this order:
        /// action 4, stream, address, value, size, then patch mode.
        /// </summary>
        public override void otpStreamAddItem(StreamPatchType iStreamID, string regAddr, string regValue, ushort patchMode, regPatchSize numBytes)
        {
            string tmpStr;
            Phone phne = Phone.PhoneInstance;

            phne.FTM_WLAN_TLV2_Create(0x10);
            tmpStr = Convert.ToString(4);
            tlv2AddRspParam("NVMEM_actions", tmpStr);

            tmpStr = Convert.ToString((ushort)iStreamID);
            tlv2AddRspParam("NVMEM_streamID", tmpStr);

            uint iMemValue = 0;
            // Both strings are parsed as hex; a "0x" prefix is accepted, so "1F0" and "0x1F0" both
            // give 496, which is then sent as the decimal text "496". Text that is not hex throws
            // before Complete is called.
            iMemValue = Convert.ToUInt32(regValue, 16);

            uint iMemAddr = 0;
            iMemAddr = Convert.ToUInt32(regAddr, 16);

            tmpStr = Convert.ToString(iMemAddr);
            tlv2AddRspParam("NVMEM_address", tmpStr);
            tmpStr = Convert.ToString(iMemValue);
            tlv2AddRspParam("NVMEM_value", tmpStr);
            tmpStr = Convert.ToString((ushort)numBytes);
            tlv2AddRspParam("NVMEM_size", tmpStr);
            tmpStr = Convert.ToString(patchMode);
            tlv2AddRspParam("NVMEM_patchMode", tmpStr);

            phne.FTM_WLAN_TLV2_Complete();
        }

        /// <summary>
        /// Sends NVMEM action 7 and returns the response text unparsed, with no reformatting of the
        /// address.
        /// </summary>
        public override void MacAddressGet(out string aiMAC_Address)
        {
            string tmpStr;
            Phone phne = Phone.PhoneInstance;

            phne.FTM_WLAN_TLV2_Create(0x10);
            aiMAC_Address = "";

            // Query MAC
            tmpStr = Convert.ToString(7);
            tlv2AddRspParam("NVMEM_actions", tmpStr);

            phne.FTM_WLAN_TLV2_Complete();
            aiMAC_Address = tlv2GetRspParam("");
        }

        /// <summary>
        /// Sends NVMEM action 6. The MAC bytes cannot go through the string helper, so the
        /// parameter name is ASCII-encoded and passed with the raw byte array to
        /// FTM_WLAN_TLV2_AddParam.
        /// </summary>
        public override void MacAddressSet(byte[] aiMAC_Address)
        {
            string tmpStr;
            Phone phne = Phone.PhoneInstance;

            phne.FTM_WLAN_TLV2_Create(0x10);

            // Write MAC
            tmpStr = Convert.ToString(6);
            tlv2AddRspParam("NVMEM_actions", tmpStr);

            byte[] tmpArr = new byte[32];
            tmpArr = System.Text.Encoding.ASCII.GetBytes("NVMEM_MAC");

            phne.FTM_WLAN_TLV2_AddParam(tmpArr, aiMAC_Address);
            phne.FTM_WLAN_TLV2_Complete();
        }

        /// <summary>
        /// The address bytes come back through the library call's out parameter, which replaces the
        /// one-element array.
        /// </summary>
        public void BDAddressGet(out Byte[] aiBD_Address)
        {
            Phone phne = Phone.PhoneInstance;
            aiBD_Address = new Byte[1];
            phne.FTM_WLAN_Pritebex_GET_BD_ADDRESS_FROM_OTP(out aiBD_Address);
        }

        public void BDAddressSet(byte[] aiBD_Address)
        {
            Phone phne = Phone.PhoneInstance;
            phne.FTM_WLAN_Pritebex_SET_BD_ADDRESS_IN_OTP(aiBD_Address);
        }

        /// <summary>
        /// The domain values come back through the library call's out parameter, which replaces the
        /// one-element array.
        /// </summary>
        public void regDomainGet(out int[] aiRegDmn)
        {
            Phone phne = Phone.PhoneInstance;
            aiRegDmn = new int[1];
            phne.FTM_WLAN_Pritebex_GET_OTP_REG_DOMAIN(out aiRegDmn);
        }

        /// <summary>
        /// Sends two domain values on opcode 0x8A. It reads indexes 0 and 1 only, so aiRegDmn needs
        /// at least two elements, and any further elements are ignored.
        /// </summary>
        public void regDomainSet(uint[] aiRegDmn)
        {
            Phone phne = Phone.PhoneInstance;
            UInt32 iMemValue = 0;
            string tmpStr;

            phne.FTM_WLAN_TLV2_Create(0x8A);
            iMemValue = aiRegDmn[0];
            tmpStr = Convert.ToString(iMemValue);
            tlv2AddRspParam("regDmn1", tmpStr);

            iMemValue = aiRegDmn[1];
            tmpStr = Convert.ToString(iMemValue);
            tlv2AddRspParam("regDmn2", tmpStr);

            phne.FTM_WLAN_TLV2_Complete();
        }

        /// <summary>
        /// Sends NVMEM action 19 and returns the response text unparsed.
        /// </summary>
        public override void BoardDataVersionGet(out string aiVersion)
        {
            string tmpStr;
            Phone phne = Phone.PhoneInstance;

            phne.FTM_WLAN_TLV2_Create(0x10);
            aiVersion = "";

            // Query Board Data Version
            tmpStr = Convert.ToString(19);
            tlv2AddRspParam("NVMEM_actions", tmpStr);

            phne.FTM_WLAN_TLV2_Complete();
            aiVersion = tlv2GetRspParam("");
        }
        /// <summary>
        /// This Set/Get pair and the top and BT pairs below each cast their enum ID to uint and
        /// forward it to a matching library call. The Get methods zero cfgValue first and then take
        /// the value from the library's out parameter.
        /// </summary>
        public void pcieConfigSet(PcieConfigParam cfgParamID, uint cfgValue)
        {
            Phone phne = Phone.PhoneInstance;
            phne.FTM_WLAN_SET_PCIe_CONFIG_IN_OTP_STREAM((uint)cfgParamID, cfgValue);
        }
        public void pcieConfigGet(PcieConfigParam cfgParamID, out uint cfgValue)
        {
            Phone phne = Phone.PhoneInstance;
            cfgValue = 0;
            phne.FTM_WLAN_GET_PCIe_CONFIG_FROM_OTP_STREAM((uint)cfgParamID, out cfgValue);
        }

        public void topConfigSet(TopConfigParam cfgParamID, uint cfgValue)
        {
            Phone phne = Phone.PhoneInstance;
            phne.FTM_WLAN_SET_TOP_CONFIG_IN_OTP_STREAM((uint)cfgParamID, cfgValue);
        }
        public void topConfigGet(TopConfigParam cfgParamID, out uint cfgValue)
        {
            Phone phne = Phone.PhoneInstance;
            cfgValue = 0;
            phne.FTM_WLAN_GET_TOP_CONFIG_FROM_OTP_STREAM((uint)cfgParamID, out cfgValue);
        }

        public void BTConfigSet(BTConfigParam cfgParamID, uint cfgValue)
        {
            Phone phne = Phone.PhoneInstance;
            phne.FTM_WLAN_SET_BT_CONFIG_IN_OTP_STREAM((uint)cfgParamID, cfgValue);
        }

        public void BTConfigGet(BTConfigParam cfgParamID, out uint cfgValue)
        {
            Phone phne = Phone.PhoneInstance;
            cfgValue = 0;
            phne.FTM_WLAN_GET_BT_CONFIG_FROM_OTP_STREAM((uint)cfgParamID, out cfgValue);
        }

        /// <summary>
        /// Hands the file path straight to the library; this method does no file I/O of its own.
        /// </summary>
        public override void DumpOtpToFile(string filename)
        {
            Phone phne = Phone.PhoneInstance;
            phne.FTM_WLAN_Pritebex_DumpOTPToFile(filename);
        }
        /// <summary>
        /// The library writes its comparison details to resultsFilename and returns a numeric
        /// result through results.
        /// </summary>
        public override void CompareOTPAgainstFile(string filename, string resultsFilename, out uint results)
        {
            Phone phne = Phone.PhoneInstance;
            phne.FTM_WLAN_Pritebex_CompareOTPAgainstFile(filename, resultsFilename, out results);
        }

        /// <summary>
        /// Writes one value with NVMEM action 1. The size is fixed at 1, and the memory option,
        /// address and value are sent as decimal text.
        /// </summary>
        public override void NVMemWrite(byte iMemOption, uint iMemAddr, uint iMemValue)
        {
            Phone phne = Phone.PhoneInstance;

            string tmpStr;

            phne.FTM_WLAN_TLV2_Create(0x10);
            tmpStr = Convert.ToString(1);
            tlv2AddRspParam("NVMEM_actions", tmpStr);

            tmpStr = Convert.ToString(iMemOption);
            tlv2AddRspParam("NVMEM_mem", tmpStr);
            tmpStr = Convert.ToString(iMemAddr);
            tlv2AddRspParam("NVMEM_address", tmpStr);
            int itemSize = 1;
            tmpStr = Convert.ToString(itemSize);
            tlv2AddRspParam("NVMEM_size", tmpStr);
            tmpStr = Convert.ToString(iMemValue);
            tlv2AddRspParam("NVMEM_value", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();
        }
        /// <summary>
        /// Reads with NVMEM action 0, using the same parameters as NVMemWrite except that the
        /// caller gives the size and no value is sent. The response comes back as unparsed text.
        /// </summary>
        public override void NVMemRead(byte iMemOption, uint iMemAddr, out string iMemValue, uint iMemSize)
        {
            Phone phne = Phone.PhoneInstance;
            string tmpStr;

            phne.FTM_WLAN_TLV2_Create(0x10);

            tmpStr = Convert.ToString(0);
            tlv2AddRspParam("NVMEM_actions", tmpStr);

            tmpStr = Convert.ToString(iMemOption);
            tlv2AddRspParam("NVMEM_mem", tmpStr);
            tmpStr = Convert.ToString(iMemAddr);
            tlv2AddRspParam("NVMEM_address", tmpStr);
            tmpStr = Convert.ToString(iMemSize);
            tlv2AddRspParam("NVMEM_size", tmpStr);

            phne.FTM_WLAN_TLV2_Complete();
            iMemValue= tlv2GetRspParam("");
        }

        public override void SetPhyId(PhyID newPhyId)
        {
            Phone phne = Phone.PhoneInstance;
            string tmpStr;

            // PHYID is stored before the command goes out, so it holds the new ID even if the
            // device rejects it.
            PHYID = newPhyId;
            phne.FTM_WLAN_TLV2_Create(0x64);
            tmpStr = Convert.ToString((int)newPhyId);
            tlv2AddRspParam("phyId", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();
        }

        /// <summary>
        /// Returns false for any non-zero status. The status is parsed as decimal, so a response
        /// that is not numeric throws instead of returning.
        /// </summary>
        public override bool SetPhyRFMode(uint phyId, RFMode Mode)
        {
            Phone phne = Phone.PhoneInstance;

            string tmpStr;
            uint status =0;

            phne.FTM_WLAN_TLV2_Create(0xA9);
            tmpStr = Convert.ToString((int)Mode);
            tlv2AddRspParam("phyRFMode", tmpStr);

            tmpStr = Convert.ToString((int)phyId);
            tlv2AddRspParam("phyId", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();
            status = Convert.ToUInt32(tlv2GetRspParam("status"));
            if (status != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Stores the PHY ID in PHYID, sends opcode 0xF7, and maps known non-zero status codes to
        /// specific log messages before returning false.
        /// </summary>
        public override bool WlanWriteCalDataToOTP2(Phone.WLAN_UniversalPhyID phyId)
        {
            Phone phne = Phone.PhoneInstance;

            string tmpStr;
            uint status = 0;
            PHYID = (PhyID)phyId;

            phne.FTM_WLAN_TLV2_Create(0xF7);
            tmpStr = Convert.ToString((int)phyId);
            tlv2AddRspParam("phyId", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();
            status = Convert.ToUInt32(tlv2GetRspParam("status"));

            if (status != 0)
            {
                // Status 0xFC and 0xFE get their own messages; every other non-zero status is
                // logged as a general error.
                if(status == 0xFC)
                    RALNOZA.TestResource.QTALogMgr.Error("WlanWriteCalDataToOTP2 Failed: Write incomplete.");
                else if(status == 0xFE)
                    RALNOZA.TestResource.QTALogMgr.Error("WlanWriteCalDataToOTP2 Failed: Section not availbale.");
                else
                    RALNOZA.TestResource.QTALogMgr.Error("WlanWriteCalDataToOTP2 Failed: General error.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same opcode, 0x64, as SetPhyId but sends a "synth" parameter. It reads no
        /// status and always returns true.
        /// </summary>
        public override bool SetRxSynthesizer(SYNTH_MODE synth)
        {
            Phone phne = Phone.PhoneInstance;

            string tmpStr;

            phne.FTM_WLAN_TLV2_Create(0x64);
            tmpStr = Convert.ToString((uint)synth);
            tlv2AddRspParam("synth", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();

            return true;
        }

        /// <summary>
        /// Sends noiseFloorRead as 0 on opcode 0xCA, then reads four signed values named
        /// nfcal_values0 to nfcal_values3 through the hex-signed helper.
        /// </summary>
        public override void NFE_CAL(PhyID phyId, Phone.WLAN_CHAIN_MASK chainMask, uint freq, out int[] nfcal_values)
        {
            Phone phne = Phone.PhoneInstance;

            string tmpStr;
            nfcal_values = new int[4];
            uint noiseFloorRd = 0x0;

            phne.FTM_WLAN_TLV2_Create(0xCA);
            tmpStr = Convert.ToString((int)phyId);
            tlv2AddRspParam("phyId", tmpStr);

            tmpStr = Convert.ToString((uint)chainMask);
            tlv2AddRspParam("chainMask", tmpStr);

            tmpStr = Convert.ToString(freq);
            tlv2AddRspParam("freq", tmpStr);

            tmpStr = Convert.ToString(noiseFloorRd);
            tlv2AddRspParam("noiseFloorRead", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();

            for (int cnt = 0; cnt < 4; cnt++)
            {
                nfcal_values[cnt] = tlv2GetRspParamHexStringSigned(String.Format("nfcal_values{0}", cnt));
            }
        }

        /// <summary>
        /// Same request as NFE_CAL except that the caller chooses noiseFloorRead. The four results
        /// are decoded by hand here.
        /// </summary>
        public override void NF_Read(PhyID phyId, Phone.WLAN_CHAIN_MASK chainMask, uint freq, NoiseFloorRead nfRead, out int[] nfcal_values)
        {
            Phone phne = Phone.PhoneInstance;

            string tmpStr;
            nfcal_values = new int[4];
            uint[] nx = new uint[4];
            string[] nS = new string[4];
            string[] nsX = new string[4];

            phne.FTM_WLAN_TLV2_Create(0xCA);
            tmpStr = Convert.ToString((int)phyId);
            tlv2AddRspParam("phyId", tmpStr);

            tmpStr = Convert.ToString((uint)chainMask);
            tlv2AddRspParam("chainMask", tmpStr);

            tmpStr = Convert.ToString(freq);
            tlv2AddRspParam("freq", tmpStr);

            tmpStr = Convert.ToString((int)nfRead);
            tlv2AddRspParam("noiseFloorRead", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();

            for (int cnt = 0; cnt < 4; cnt++)
            {
                nS[cnt] = tlv2GetRspParam(String.Format("nfcal_values{0}", cnt));
                // Drops the first two characters and parses the rest as hex, then reinterprets the
                // uint as int. For example, "0xFFFFFFA6" becomes 0xFFFFFFA6 and then -90. A
                // response of two characters or fewer leaves that entry at 0.
                if (nS[cnt].Length > 2)
                {
                    nsX[cnt] = nS[cnt].Substring(2, nS[cnt].Length - 2);
                    if(nsX[cnt].Length>0)
                        nx[cnt] = Convert.ToUInt32(nsX[cnt], 16);
                    nfcal_values[cnt] = (int)nx[cnt];
                }
            }
        }

        /// <summary>
        /// Returns the rssi_cw response as a string, with no parsing.
        /// </summary>
        public override void GET_RSSI_CW(PhyID phyId, uint chain, out string rssicw)
        {
            Phone phne = Phone.PhoneInstance;

            string tmpStr;

            phne.FTM_WLAN_TLV2_Create(0xD1);
            tmpStr = Convert.ToString((int)phyId);
            tlv2AddRspParam("phyId", tmpStr);
            tmpStr = Convert.ToString(chain);
            tlv2AddRspParam("chain", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();
            rssicw = tlv2GetRspParam("rssi_cw");
        }

        /// <summary>
        /// Sends five gain-control values as decimal text on opcode 0xD5 and reads nothing back.
        /// </summary>
        public override void txgainctrl(PhyID phyId, uint chain, uint gainIdx, uint dacGain, uint forceCal)
        {
            Phone phne = Phone.PhoneInstance;

            string tmpStr;

            phne.FTM_WLAN_TLV2_Create(0xD5);
            tmpStr = Convert.ToString((int)phyId);
            tlv2AddRspParam("phyId", tmpStr);
            tmpStr = Convert.ToString(chain);
            tlv2AddRspParam("chain", tmpStr);
            tmpStr = Convert.ToString(gainIdx);
            tlv2AddRspParam("gainIdx", tmpStr);
            tmpStr = Convert.ToString(dacGain);
            tlv2AddRspParam("dacGain", tmpStr);
            tmpStr = Convert.ToString(forceCal);
            tlv2AddRspParam("forceCal", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();
        }

        /// <summary>
        /// Each power is doubled and truncated to a byte, so 15.7 dBm becomes 31. Only powerDbm[0]
        /// and powerDbm[1] are read, so the array needs at least two entries.
        /// </summary>
        public override void setPowerDbmPerChain(uint phyId, uint chain8Mask, double[] powerDbm, out uint status)
        {
            byte[] powerPerChain = new byte[2];
            for (int i = 0; i < 2; i++)
            {
                powerPerChain[i] = (byte)(powerDbm[i] * 2);
            }

            Phone phne = Phone.PhoneInstance;

            string tmpStr;
            status = 0;

            phne.FTM_WLAN_TLV2_Create(0x00FF);
            tmpStr = Convert.ToString(phyId);
            tlv2AddRspParam("phyId", tmpStr);
            tmpStr = Convert.ToString(chain8Mask);
            tlv2AddRspParam("chainMask", tmpStr);
            // The two power bytes go out through the byte-array overload of the helper, with
            // length 2.
            tlv2AddRspParam("powerPerChain", powerPerChain, 2);
            phne.FTM_WLAN_TLV2_Complete();

            tmpStr = tlv2GetRspParam("status");
            status = Convert.ToUInt32(tmpStr);
        }

        /// <summary>
        /// The address is sent as "0x" followed by uppercase hex, so 0xF2A4 becomes "0xF2A4". The
        /// value comes back through the hex-string helper.
        /// </summary>
        public void RegRead(uint regAddr, out uint regValue)
        {
            Phone phne = Phone.PhoneInstance;
            string tmpStr = "";
            phne.FTM_WLAN_TLV2_Create(0x6D);
            tmpStr = "0x" + String.Format("{0:X}", regAddr);
            tlv2AddRspParam("RegAddr", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();
            regValue = tlv2GetRspParamHexString("RegValue");
        }

        /// <summary>
        /// Unlike the address, the value is sent as decimal text, so 0x10 becomes "16".
        /// </summary>
        public void RegWrite(uint regAddr, uint regValue)
        {
            Phone phne = Phone.PhoneInstance;
            string tmpStr = "";
            phne.FTM_WLAN_TLV2_Create(0x6F);
            tmpStr = "0x" + String.Format("{0:X}", regAddr);
            tlv2AddRspParam("RegAddr", tmpStr);
            tmpStr = String.Format("{0:D}", regValue);
            tlv2AddRspParam("RegValue", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();

            return;
        }


        /// <summary>
        /// Uses Create16 because the opcode 0x1F4 (500) is too large for a byte, unlike the opcodes
        /// passed to Create elsewhere. The field is named by a string.
        /// </summary>
        public void FieldRead(string fieldName, out uint fieldValue)
        {
            Phone phne = Phone.PhoneInstance;
            phne.FTM_WLAN_TLV2_Create16(0x1F4);

            tlv2AddRspParam("FieldName", fieldName);

            phne.FTM_WLAN_TLV2_Complete();
            fieldValue = tlv2GetRspParamHexString("FieldValue");
        }

        /// <summary>
        /// Sends the field name and its value as decimal text on opcode 0x1F5 and reads nothing
        /// back.
        /// </summary>
        public void FieldWrite(string fieldName, uint fieldValue)
        {
            Phone phne = Phone.PhoneInstance;
            string tmpStr = "";
            phne.FTM_WLAN_TLV2_Create16(0x1F5);

            tlv2AddRspParam("FieldName", fieldName);

            tmpStr = String.Format("{0:D}", fieldValue);
            tlv2AddRspParam("FieldValue", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();

            return;
        }

        
        /// <summary>
        /// Sends address, mask, flags and value as decimal text on opcode 0xCC.
        /// </summary>
        public override void sticky(uint regAddress, uint regMask, uint stickyFlags, uint regValue)
        {
            Phone phne = Phone.PhoneInstance;
            string tmpStr = "";

            phne.FTM_WLAN_TLV2_Create(0xCC);
            tmpStr = Convert.ToString(regAddress);
            tlv2AddRspParam("regAddress", tmpStr);
            tmpStr = Convert.ToString(regMask);
            tlv2AddRspParam("regMask", tmpStr);
            tmpStr = Convert.ToString(stickyFlags);
            tlv2AddRspParam("stickyFlags", tmpStr);
            tmpStr = Convert.ToString(regValue);
            tlv2AddRspParam("regValue", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();
        }

        /// <summary>
        /// The field name is ASCII-encoded into bytes before it goes to the library.
        /// </summary>
        public override void StickyClear(string regField)
        {
            Phone phne = Phone.PhoneInstance;
			
            phne.FTM_WLAN_QCA_StickyClear(Encoding.ASCII.GetBytes(regField));
        }

		/// <summary>
		/// The field name is ASCII-encoded, and prePost is passed through unchanged.
		/// </summary>
		public override void StickyWrite(string regField, uint regValue, int prePost)
		{
            Phone phne = Phone.PhoneInstance;

            phne.FTM_WLAN_QCA_StickyWrite(Encoding.ASCII.GetBytes(regField), regValue, prePost);
        }

        /// <summary>
        /// The offset string is parsed as hex, so "1A" is sent as "26". The method returns the
        /// status text and the first numbytes bytes of the raw efusedata response.
        /// </summary>
        public override void EfuseRead(string offset, int numbytes, out string status, out byte[] efusedata)
        {
            Phone phne = Phone.PhoneInstance;
            string tmpStr = "";
            byte[] efuseReceived = new byte[256];
            efusedata = new byte[numbytes];

            phne.FTM_WLAN_TLV2_Create(0xC4);
            uint ioffset = 0;
            ioffset = Convert.ToUInt32(offset, 16);
            tmpStr = Convert.ToString(ioffset);
            tlv2AddRspParam("offset", tmpStr);

            tmpStr = Convert.ToString((uint)numbytes);
            tlv2AddRspParam("numbytes", tmpStr);

            phne.FTM_WLAN_TLV2_Complete();

            status = tlv2GetRspParam("status");

            efuseReceived = tlv2GetRspParamRaw("efusedata");
            // Copies numbytes bytes, so a raw response shorter than numbytes throws
            // IndexOutOfRangeException.
            for (int i = 0; i < numbytes; i++)
            {                
                efusedata[i] = efuseReceived[i];
            }
        }

        /// <summary>
        /// Parses each entry of efusedata as a hex byte, so "A5" becomes 165. The bytes are packed
        /// into a 256-byte buffer.
        /// </summary>
        public override void EfuseWrite(string offset, int numbytes, string[] efusedata, out string status)
        {
            Phone phne = Phone.PhoneInstance;
            string tmpStr = "";
            phne.FTM_WLAN_TLV2_Create(0xC6);
            uint ioffset = 0;
            ioffset = Convert.ToUInt32(offset, 16);
            tmpStr = Convert.ToString(ioffset);
            tlv2AddRspParam("offset", tmpStr);

            tmpStr = Convert.ToString((uint)numbytes);
            tlv2AddRspParam("numbytes", tmpStr);

            // The whole 256-byte buffer is always sent, with any positions past numbytes left at
            // zero. A numbytes above 256, or above efusedata.Length, throws.
            byte[] efuseTX = new byte[256];
            for (int i = 0; i < numbytes; i++)
            {
               
                efuseTX[i] = Convert.ToByte(efusedata[i],16);
            }
            tlv2AddRspParam("efusedata", efuseTX, 256);
            phne.FTM_WLAN_TLV2_Complete();
            status = tlv2GetRspParam("status");
        }

        /// <summary>
        /// Uses opcode 0xca, the same value NFE_CAL passes, but with a file-name parameter. It
        /// returns GainTableSweepSize parsed as a decimal uint.
        /// </summary>
        public override uint GainTblSweepFileSet(string GTblFName)
        {
            Phone phne = Phone.PhoneInstance;

            string tmpStr = "";
            uint sizeIn = 0;

            phne.FTM_WLAN_TLV2_Create(0xca);
            tlv2AddRspParam("GainTableSweepFile", GTblFName);
            phne.FTM_WLAN_TLV2_Complete();

            tmpStr = tlv2GetRspParam("GainTableSweepSize");
            sizeIn = Convert.ToUInt32(tmpStr);

            return sizeIn;
        }

        /// <summary>
        /// Sends one sweep index on opcode 0xcb and reads no response.
        /// </summary>
        public override void GainTblSweepRun(uint GTblIdx)
        {
            Phone phne = Phone.PhoneInstance;

            phne.FTM_WLAN_TLV2_Create(0xcb);
            tlv2AddRspParam("GainTableSweepIndex", Convert.ToString(GTblIdx));
            phne.FTM_WLAN_TLV2_Complete();
        }

        /// <summary>
        /// Read-modify-write that clears bits 24 and 25 and then sets them to 0b11 when toWifi is
        /// true or 0b01 otherwise. For example, 0x12345678 becomes 0x10345678 after the mask, then
        /// 0x13345678 for WLAN or 0x11345678 otherwise.
        /// </summary>
        public override void setBTWifiMode(bool toWifi)
        {
            Phone phne = Phone.PhoneInstance;

            string tmpStr = "";

            uint regAdd = 0xF2A4;
            uint regValue = 0;
            uint andValue = 0xFCFFFFFF;

            // reading the PMIC GPIO_HAUL_CONTROL
            RegRead(regAdd, out regValue); 

            uint orValue;
            if (toWifi)
            {
                orValue = 0x03000000;
            }
            else
            {
                orValue = 0x01000000;
            }

            regValue = (regValue & andValue) | orValue;

            // The write goes out on opcode 0x13 rather than through RegWrite, which uses 0x6F, but
            // it formats address and value the same way.
            phne.FTM_WLAN_TLV2_Create(0x13);
            tmpStr = "0x" + String.Format("{0:X}", regAdd);
            tlv2AddRspParam("RegAddr", tmpStr);
            tmpStr = String.Format("{0:D}", regValue);
            tlv2AddRspParam("RegValue", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();
        }

        /// <summary>
        /// Unloads the device before it disconnects from the server, so the unload request can
        /// still reach it.
        /// </summary>
        public void Disconnect()
        {
            Phone phne = Phone.PhoneInstance;
            phne.FTM_WLAN_Pritebex_UNLoadDUT();
            phne.DisconnectServer();

        }

        /// <summary>
        /// Uses the older TLV calls rather than TLV2, with action "2" and two path strings.
        /// </summary>
        public override void bdWritePhone(string BDFNamePathPhone,string BDFNamePathELBERIA)
        {
            Phone phne = Phone.PhoneInstance;
            
            phne.FTM_WLAN_TLV_Create(0xd2);
            tlvAddRspParam("WLANBDF_actions", "2");
            tlvAddRspParam("BDFNamePathPhone", BDFNamePathPhone);
            tlvAddRspParam("BDFNamePathELBERIA", BDFNamePathELBERIA);
            phne.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Same TLV command as bdWritePhone but with action "6" and only the phone path.
        /// </summary>
        public override void bdDelPhone(string BDFNamePathPhone)
        {
            Phone phne = Phone.PhoneInstance;

            phne.FTM_WLAN_TLV_Create(0xd2);
            tlvAddRspParam("WLANBDF_actions", "6");
            tlvAddRspParam("BDFNamePathPhone", BDFNamePathPhone);
            phne.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Sends the size, offset and byte count, then replaces the 4096-byte buffer with the raw
        /// "data" response, so the returned array's length is whatever the response holds.
        /// </summary>
        public override void bdRead(uint bdsize, uint offset, uint size, out byte[] data)
        {
            Phone phne = Phone.PhoneInstance;
            data = new byte[4096];
            string tmpStr = "";

            phne.FTM_WLAN_TLV2_Create(0xCF);
            
            tmpStr = Convert.ToString(bdsize);
            tlv2AddRspParam("bdSize", tmpStr);

            tmpStr = Convert.ToString(offset);
            tlv2AddRspParam("offset", tmpStr);

            tmpStr = Convert.ToString(size);
            tlv2AddRspParam("size", tmpStr);

            phne.FTM_WLAN_TLV2_Complete();

            data = tlv2GetRspParamRaw("data");
        }

        /// <summary>
        /// Sends opcode 0xCD with no parameters and returns bdSize as unparsed text.
        /// </summary>
        public override void bdGetSize(out string bdsize)
        {
            Phone phne = Phone.PhoneInstance;

            phne.FTM_WLAN_TLV2_Create(0xCD);

            phne.FTM_WLAN_TLV2_Complete();

            bdsize = tlv2GetRspParam("bdSize");
        }

         
        /// <summary>
        /// Fetches a debug dump and appends it to fileName as a hex and ASCII listing with a dated
        /// header. It returns false only when the file step throws; errors during the query are not
        /// caught here.
        /// </summary>
        public override bool  PhyDbgDump(uint phyId, string fileName)
        {
            Phone phne = Phone.PhoneInstance;
            string tmpStr;
            byte[] phyDbgBuf = new byte[4096];

            // Step 1 - Query number of bytes AND Get log text.
            phne.FTM_WLAN_TLV2_Create(0xB6);
            tmpStr = Convert.ToString(0);
            tlv2AddRspParam("dumpOption", tmpStr);
            phne.FTM_WLAN_TLV2_Complete();

            phyDbgBuf = tlv2GetRspParamRaw("dumpData");

            int numBytes;

            // Builds a count from bytes 0 to 3, least significant first; bytes 0x34, 0x01, 0x00,
            // 0x00 give 0x134 = 308. The loop below treats this count as an end offset that
            // includes the four header bytes.
            numBytes = phyDbgBuf[3] & 0xff;
            numBytes <<= 8;
            numBytes |= phyDbgBuf[2] & 0xff;
            numBytes <<= 8;
            numBytes |= phyDbgBuf[1] & 0xff;
            numBytes <<= 8;
            numBytes |= phyDbgBuf[0] & 0xff;
     
            // Step 2 - Save to file. (DIFFERENT LAYOUT from the phone's print out)
            try
            {
                // Opening with true appends to an existing file instead of overwriting it, so
                // repeated dumps build up in one file.
                using (StreamWriter outfile = new StreamWriter(fileName ,true))
                {
                    string dump_str = "";
                    int limit = 0x10;    //print <limit> bytes in hex per line
                    string countx;

                    // {0:d} and {0:t} print the same timestamp as a short date and a short time.
                    outfile.WriteLine(String.Format("PhyDbgDump Helium - {0:d} at {0:t}", DateTime.Now));
                    // Each line covers 16 bytes and starts with an offset label; the first is
                    // "[0x0004] " because data begins after the four count bytes.
                    for (int i = 4; i < numBytes;)
                    {
                        countx = string.Format("[0x{0,4}] ", i.ToString("X4"));
                        dump_str = countx;
                        int j;
                        for (j = 0; j < limit && ((i+j) < numBytes); j++)
                        {
                            dump_str += string.Format("0x{0,2} ",(phyDbgBuf[i+j]&0xff).ToString("X2"));
                        }

                        //If current line has hex values less than <limit>, insert spaces for the remaining portion
                        while (j < 0x10)
                        {
                            dump_str += "     ";
                            j++;
                        }
                        dump_str += " ";

                        for (j = 0; j < limit && (i+j) < numBytes ; j++)
                        {
                                // Bytes at or below 0x20, including space, are printed as '.';
                                // anything above is printed with Convert.ToChar.
                                dump_str += string.Format("{0}", Convert.ToChar((phyDbgBuf[i+j]) > 0x20 ? phyDbgBuf[i+j] : (byte)'.'));
                        }
                        
                        dump_str += " ";
                        
                        outfile.WriteLine(dump_str);    //ascii and hex values written to file here!

                        i += limit;
                    }
                    outfile.Close();
                }                
            }
            catch (Exception e)
            {
                QTALogMgr.Error("PhyDbgDump() failed: " + e.Message);
                return false;
            }
            

            return true;
        }

        /// <summary>
        /// Hands the save option and file name to the library in a single call.
        /// </summary>
        public override void TxCalSaveBDF(uint saveOption, string bdfFileName)
        {
            Phone phne = Phone.PhoneInstance;

            phne.FTM_WLAN_Pritebex_Save_BDF(saveOption, bdfFileName);
        }
    }    
}
