using System;
using System.Text;
using QC.QMSLPhone;
using RALNOZA.CTE.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        #region Interface_IWlanDut Implementation

        /// <summary>
        /// Sends every scalar and array type through a single command and reads each one back, so
        /// the round trip of each field type can be checked. Every array argument except uarray8,
        /// data256 and data512 must hold at least three elements.
        /// </summary>
        public override bool q5_ping(
            UInt32 ping,
               byte uvar8,
               byte[] uarray8,
               UInt16 uvar16,
               UInt16[] uarray16,
               UInt32 uvar32,
               UInt32[] uarray32,
               sbyte var8,
               sbyte[] array8,
               Int16 var16,
               Int16[] array16,
               Int32 var32,
               Int32[] array32,
               byte[] data256,
               byte[] data512,
               out UInt32 result,
               out byte uvar8Ret,
               out byte[] uarray8Ret,
               out UInt16 uvar16Ret,
               out UInt16[] uarray16Ret,
               out UInt32 uvar32Ret,
               out UInt32[] uarray32Ret,
               out sbyte var8Ret,
               out sbyte[] array8Ret,
               out Int16 var16Ret,
               out Int16[] array16Ret,
               out Int32 var32Ret,
               out Int32[] array32Ret,
               out byte[] data256Ret,
               out byte[] data512Ret)
        {
            Phone phone = Phone.PhoneInstance;
            const int MAX_PARAM_LEN = 32;
            // This initial 32-byte buffer is replaced by each GetBytes call, so parameter names
            // are not limited to 32 bytes.
            byte[] paramName = new byte[MAX_PARAM_LEN];

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EBE);
            tlv2AddRspParamQ5("ping", Convert.ToString(ping));
            tlv2AddRspParamQ5("uvar8", Convert.ToString(uvar8));
            //Add the array with one dimension
            paramName = ASCIIEncoding.ASCII.GetBytes("uarray8");
            // uarray8 is passed as given, with no copy or size check. Its length is whatever the
            // caller supplied, while the reply side always reads back three bytes.
            phone.FTM_WLAN_TLV2_AddParamQ5(paramName, uarray8);

            tlv2AddRspParamQ5("uvar16", Convert.ToString(uvar16));

            //Add the array with one dimension
            byte[] uarray16Param = new byte[3 * sizeof(UInt16)];
            paramName = ASCIIEncoding.ASCII.GetBytes("uarray16");
            // Buffer.BlockCopy copies exactly three UInt16 elements (6 bytes). If uarray16 holds
            // fewer than three elements this throws ArgumentException, and anything past the third
            // element is never sent.
            Buffer.BlockCopy(uarray16, 0, uarray16Param, 0, 3 * sizeof(UInt16));
            phone.FTM_WLAN_TLV2_AddParamQ5(paramName, uarray16Param);

            tlv2AddRspParamQ5("uvar32", Convert.ToString(uvar32));

            //Add the array with one dimension
            byte[] uarray32Param = new byte[3 * sizeof(UInt32)];
            paramName = ASCIIEncoding.ASCII.GetBytes("uarray32");
            // Exactly three UInt32 elements (12 bytes) are copied, so uarray32 must hold at least
            // three. Any extra elements are dropped.
            Buffer.BlockCopy(uarray32, 0, uarray32Param, 0, 3 * sizeof(UInt32));
            phone.FTM_WLAN_TLV2_AddParamQ5(paramName, uarray32Param);

            tlv2AddRspParamQ5("var8", Convert.ToString(var8));

            //Add the array with one dimension
            byte[] array8Param = new byte[3 * sizeof(sbyte)];
            paramName = ASCIIEncoding.ASCII.GetBytes("array8");
            // sizeof(sbyte) is 1, so three bytes are copied. BlockCopy works on raw bytes, so
            // negative values keep their two's-complement bit pattern in the byte buffer.
            Buffer.BlockCopy(array8, 0, array8Param, 0, 3 * sizeof(sbyte));
            phone.FTM_WLAN_TLV2_AddParamQ5(paramName, array8Param);

            tlv2AddRspParamQ5("var16", Convert.ToString(var16));

            //Add the array with one dimension
            byte[] array16Param = new byte[3 * sizeof(Int16)];
            paramName = ASCIIEncoding.ASCII.GetBytes("array16");
            Buffer.BlockCopy(array16, 0, array16Param, 0, 3 * sizeof(Int16));
            phone.FTM_WLAN_TLV2_AddParamQ5(paramName, array16Param);

            tlv2AddRspParamQ5("var32", Convert.ToString(var32));

            //Add the array with one dimension
            byte[] array32Param = new byte[3 * sizeof(Int32)];
            paramName = ASCIIEncoding.ASCII.GetBytes("array32");
            // Exactly three Int32 values (12 bytes) are copied in machine byte order, so array32
            // must hold at least three.
            Buffer.BlockCopy(array32, 0, array32Param, 0, 3 * sizeof(Int32));
            phone.FTM_WLAN_TLV2_AddParamQ5(paramName, array32Param);

            //Add the array with one dimension
            paramName = ASCIIEncoding.ASCII.GetBytes("data256");
            // data256 and data512 are passed as given, with no length check. The reply buffers are
            // fixed at 256 and 512 bytes, so a caller that sends a different size gets back a
            // buffer that may not match.
            phone.FTM_WLAN_TLV2_AddParamQ5(paramName, data256);

            //Add the array with one dimension
            paramName = ASCIIEncoding.ASCII.GetBytes("data512");
            phone.FTM_WLAN_TLV2_AddParamQ5(paramName, data512);

            // Every request field has to be added before this call. Response fields are read only
            // after it, because they come from the reply to the command sent here.
            phone.FTM_WLAN_TLV2_CompleteQ5();
            // Response scalars come back as strings and are parsed with Convert. A value outside
            // the target type's range throws OverflowException, and text that is not a number
            // throws FormatException.
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            uvar8Ret = Convert.ToByte(tlv2GetRspParamQ5("uvar8"));
            //Get the array with one dimension
            uarray8Ret = new byte[1 * 3];
            paramName = ASCIIEncoding.ASCII.GetBytes("uarray8");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(paramName, uarray8Ret);

            uvar16Ret = Convert.ToUInt16(tlv2GetRspParamQ5("uvar16"));

            //Get the array with one dimension
            uarray16Ret = new UInt16[1 * 3];
            byte[] uarray16ret = new byte[1 * 3 * sizeof(UInt16)];
            // Zeroing the buffer means that if the reply holds fewer bytes than requested, the
            // missing elements read as 0 after the copy. A freshly allocated array is already
            // zero, so this only matters if the buffer is ever reused.
            Array.Clear(uarray16ret, 0, uarray16ret.Length);
            paramName = ASCIIEncoding.ASCII.GetBytes("uarray16");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(paramName, uarray16ret);
            // Three UInt16 values are rebuilt from 6 raw bytes in machine byte order. For example,
            // the bytes 0x34 0x12 become 0x1234 on a little-endian host.
            Buffer.BlockCopy(uarray16ret, 0, uarray16Ret, 0, 1 * 3 * sizeof(UInt16));

            uvar32Ret = Convert.ToUInt32(tlv2GetRspParamQ5("uvar32"));

            //Get the array with one dimension
            uarray32Ret = new UInt32[1 * 3];
            byte[] uarray32ret = new byte[1 * 3 * sizeof(UInt32)];
            Array.Clear(uarray32ret, 0, uarray32ret.Length);
            paramName = ASCIIEncoding.ASCII.GetBytes("uarray32");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(paramName, uarray32ret);
            Buffer.BlockCopy(uarray32ret, 0, uarray32Ret, 0, 1 * 3 * sizeof(UInt32));

            var8Ret = Convert.ToSByte(tlv2GetRspParamQ5("var8"));

            //Get the array with one dimension
            array8Ret = new sbyte[1 * 3];
            byte[] array8ret = new byte[1 * 3 * sizeof(sbyte)];
            Array.Clear(array8ret, 0, array8ret.Length);
            paramName = ASCIIEncoding.ASCII.GetBytes("array8");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(paramName, array8ret);
            // The raw bytes are reinterpreted as sbyte, so a reply byte of 0xFF becomes -1.
            Buffer.BlockCopy(array8ret, 0, array8Ret, 0, 1 * 3 * sizeof(sbyte));

            var16Ret = Convert.ToInt16(tlv2GetRspParamQ5("var16"));

            //Get the array with one dimension
            array16Ret = new Int16[1 * 3];
            byte[] array16ret = new byte[1 * 3 * sizeof(Int16)];
            Array.Clear(array16ret, 0, array16ret.Length);
            paramName = ASCIIEncoding.ASCII.GetBytes("array16");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(paramName, array16ret);
            Buffer.BlockCopy(array16ret, 0, array16Ret, 0, 1 * 3 * sizeof(Int16));

            var32Ret = Convert.ToInt32(tlv2GetRspParamQ5("var32"));

            //Get the array with one dimension
            array32Ret = new Int32[1 * 3];
            byte[] array32ret = new byte[1 * 3 * sizeof(Int32)];
            Array.Clear(array32ret, 0, array32ret.Length);
            paramName = ASCIIEncoding.ASCII.GetBytes("array32");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(paramName, array32ret);
            Buffer.BlockCopy(array32ret, 0, array32Ret, 0, 1 * 3 * sizeof(Int32));

            //Get the array with one dimension
            data256Ret = new byte[1 * 256];
            paramName = ASCIIEncoding.ASCII.GetBytes("data256");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(paramName, data256Ret);

            //Get the array with one dimension
            data512Ret = new byte[1 * 512];
            paramName = ASCIIEncoding.ASCII.GetBytes("data512");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(paramName, data512Ret);

            // This method always returns true. Whether the command succeeded can only be told from
            // the out values, such as result.
            return true;
        }
        /// <summary>
        /// Sets the offset used to convert RSSI in dB to dBm on the given PHY. The chip's status
        /// byte is returned, and the method returns true whatever the status.
        /// </summary>
        public override bool q5_rssiDbToDbmOffset(
            byte phyid, // physical interface ID (primary or conc)
                 sbyte rssidbtodbmoffset, // rssi to dbm offset
                 out byte status // status of the request
            )
        {

            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x4EC0);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("rssidbtodbmoffset", Convert.ToString(rssidbtodbmoffset));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }
        /// <summary>
        /// ping2_data_req must hold at least ten UInt32 values, because exactly 40 bytes are
        /// copied. The reply array is always 10240 elements long.
        /// </summary>
        public override bool q5_ping2(
            UInt32 ping,
                 UInt32 ping2,
                 UInt32[] ping2_data_req,
                 out UInt32 result,
                 out UInt32[] ping2_data_rsp
            )
        {
            Phone phone = Phone.PhoneInstance;
            const int MAX_PARAM_LEN = 32;
            byte[] paramName = new byte[MAX_PARAM_LEN];

            phone.FTM_WLAN_TLV2_CreateQ5(0x4EC2);
            tlv2AddRspParamQ5("ping", Convert.ToString(ping));
            tlv2AddRspParamQ5("ping2", Convert.ToString(ping2));
            // Add the array with one dimension
            byte[] ping2_data_reqParam = new byte[10 * sizeof(UInt32)];
            paramName = ASCIIEncoding.ASCII.GetBytes("ping2_data_req");
            Buffer.BlockCopy(ping2_data_req, 0, ping2_data_reqParam, 0, 10 * sizeof(UInt32));
            phone.FTM_WLAN_TLV2_AddParamQ5(paramName, ping2_data_reqParam);

            phone.FTM_WLAN_TLV2_CompleteQ5();
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));
            // Get the array with one dimension
            ping2_data_rsp = new UInt32[1 * 10240];
            // The byte buffer holds 10240 UInt32 values at 4 bytes each, which is 40960 bytes. It
            // is allocated on every call.
            byte[] ping2_data_rspret = new byte[1 * 10240 * sizeof(UInt32)];
            Array.Clear(ping2_data_rspret, 0, ping2_data_rspret.Length);
            paramName = ASCIIEncoding.ASCII.GetBytes("ping2_data_rsp");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(paramName, ping2_data_rspret);
            // Replies shorter than 40960 bytes leave the tail elements at 0, because the buffer
            // was cleared.
            Buffer.BlockCopy(ping2_data_rspret, 0, ping2_data_rsp, 0, 1 * 10240 * sizeof(UInt32));

            return true;
        }
        /// <summary>
        /// Sends only the PHY id. The chip's status byte is the only feedback.
        /// </summary>
        public override bool q5_loadM3(
            byte phyid, // physical interface ID (primary or conc)
                 out byte status // status of request
            )
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x4EC4);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }
        /// <summary>
        /// Each argument is sent as a decimal string under its own parameter name. The names must
        /// match the fields the chip expects, so renaming a string here breaks the command even
        /// though it still compiles.
        /// </summary>
        public override bool q5_pdcCal(
            byte phyid, // physical interface ID (primary or conc)
               byte bandcode, // set according to wlan_avtf_band_mask_t enums
               byte bwcode, // bandwidth code 0 - 20 MHz, 1- 40 MHz, 2 - 80MHz
               byte p1nstep, // accepted values are 1 to,3,5,7
               byte p1nmax,  // maxmimum p1 run for 1 step
               byte p2nmax,  // maximum p2 run for 1 step
               byte calchmask, // select the chain on which cal is to be run
               byte calcmdid, // select the mode of calibration
               byte caltxgain, // Fixed tx gainstate
               byte calrxgain, // Fixed rx gainstate
               byte calcurvefitblocks1, // Select firstlevel max curvefit blocks
               byte calcurvefitblocks2, // Select second level max curvefit blocks
               UInt16 numofblocks1, // Just for the recording
               UInt16 numofblocks2, // Just for the recording
               UInt32 fixedgain, // fixed gain value for calibration
               UInt32 pdcdelay1, // delay value
               UInt32 pdcdelay2, // delay value
               UInt32 pdcdelay3, // delay value
               UInt32 calstepsize1, // Step size in 100mhz
               UInt32 calstepsize2, // Second level step size
               UInt32 rxgainsettlingtime, // settling time for rx
               UInt32 txgainsettlingtime, // settling for tx
               UInt32 txshiftsettlingtime, // settling after tx shift in native mode
               UInt32 calmodesettlingtime, // settling after cal mode change
               UInt32 loopbacksettlingtime, // settling time after loopback configuration
               UInt32 txresiduesettlingtime, // settling time for tx residue
               out byte status) // status
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x4EC6);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("p1nstep", Convert.ToString(p1nstep));
            tlv2AddRspParamQ5("p1nmax", Convert.ToString(p1nmax));
            tlv2AddRspParamQ5("p2nmax", Convert.ToString(p2nmax));
            tlv2AddRspParamQ5("calchmask", Convert.ToString(calchmask));
            tlv2AddRspParamQ5("calcmdid", Convert.ToString(calcmdid));
            tlv2AddRspParamQ5("caltxgain", Convert.ToString(caltxgain));
            tlv2AddRspParamQ5("calrxgain", Convert.ToString(calrxgain));
            tlv2AddRspParamQ5("calcurvefitblocks1", Convert.ToString(calcurvefitblocks1));
            tlv2AddRspParamQ5("calcurvefitblocks2", Convert.ToString(calcurvefitblocks2));
            tlv2AddRspParamQ5("numofblocks1", Convert.ToString(numofblocks1));
            tlv2AddRspParamQ5("numofblocks2", Convert.ToString(numofblocks2));
            tlv2AddRspParamQ5("fixedgain", Convert.ToString(fixedgain));
            tlv2AddRspParamQ5("pdcdelay1", Convert.ToString(pdcdelay1));
            tlv2AddRspParamQ5("pdcdelay2", Convert.ToString(pdcdelay2));
            tlv2AddRspParamQ5("pdcdelay3", Convert.ToString(pdcdelay3));
            tlv2AddRspParamQ5("calstepsize1", Convert.ToString(calstepsize1));
            tlv2AddRspParamQ5("calstepsize2", Convert.ToString(calstepsize2));
            tlv2AddRspParamQ5("rxgainsettlingtime", Convert.ToString(rxgainsettlingtime));
            tlv2AddRspParamQ5("txgainsettlingtime", Convert.ToString(txgainsettlingtime));
            tlv2AddRspParamQ5("txshiftsettlingtime", Convert.ToString(txshiftsettlingtime));
            tlv2AddRspParamQ5("calmodesettlingtime", Convert.ToString(calmodesettlingtime));
            tlv2AddRspParamQ5("loopbacksettlingtime", Convert.ToString(loopbacksettlingtime));
            tlv2AddRspParamQ5("txresiduesettlingtime", Convert.ToString(txresiduesettlingtime));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }
        /// <summary>
        /// The reply carries its own "freq" field, which is read back into freqRet so it can be
        /// compared with the requested frequency.
        /// </summary>
        public override bool q5_rdBench(
                 UInt16 cmd, // Measurement Type, Refer WLANBENCH_CMD
                 UInt16 freq, // Center frequency
                 UInt32 pwr, // Power in dBm
                 out byte status,// Status of the measurement request
                 out byte measuretype,// Indicates if it's one time/repeatable measurement
                 out UInt16 freqRet// Center frequency
            )
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x4EC8);
            tlv2AddRspParamQ5("cmd", Convert.ToString(cmd));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("pwr", Convert.ToString(pwr));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            measuretype = Convert.ToByte(tlv2GetRspParamQ5("measuretype"));
            // The request and the reply use the same field name "freq". The value read here is the
            // reply field, not the value that was added above.
            freqRet = Convert.ToUInt16(tlv2GetRspParamQ5("freq"));

            return true;
        }
        /// <summary>
        /// Every parameter is forwarded unchanged. None of them is checked here against the mode
        /// list or the masks described beside them.
        /// </summary>
        public override bool q5_ibfCal(
            byte phyid, // physical interface ID (primary or conc)
                byte bandcode, // set according to wlan_avtf_band_mask_t enums
                byte bwcode, // bandwidth code 0 - 20 MHz, 1- 40 MHz, 2 - 80MHz
                byte concmode, // conc mod or single mode
                //0x0-Mode-0: Normal
                //0x1-Mode-1: Keep TX always ON
                //0x2-Mode-2: Keep TX always ON No IQ CAL
                //0x3-Mode-3: Keep TX always ON No Thermal Call -BB Gain = 0
                //0x4-Mode-4: Bypass Manual SIFS burst config
                //0x5-Mode-5: No gainstep change
                //0x6-Mode-6: No power ramp
                //0x7-Mode-7: Tone option for the chip
                //     0x88 - Mode 8.1 [CW gen, f_ldo = fdac]
                //     0x98 - Mode 8.2 [CW gen, f_ldo = fdac / 2]
                //     0xA8 - Mode 8.3 [CW gen f_ldo = fdac / 4]
                //0x9-Mode-9: Comp FFT tone with real data
                //0x10-Mode-10: no thermal cncl and bypass SIFS
                //0x11-Mode-11: No HALT between txfd 1 & du_bw_mode
                //0x12-Mode-12: IQ Cal using the cal inputs
                //0x13 -Mode 13: Manual Gain Sweep
                //0x14 -Mode 14: dual mode 2 CL
                //0x15 -Mode 15: Calibration mode 1
                //0x16 -Mode 16: Calibration mode 2
                //0x17 -Mode 17: Calibration mode 3
                //0x18 -- Mode 18: Calibration mode 4
                //0x20-Mode-32: Do minimal IBF ( Wakeup + Sleep )
                //0x21-Mode-33: Normal with SM reset between 2 WLANs scan
                //0x22-Mode-34: Special Disable Tx Side tone
                //0x23-Mode-35: Normal with CH9 issues fixed, IQ move to floating point accumulations
                //0x24-Mode-36: Normal with IQ cal fixed,
                //0x26-Mode-38
                //0x27-Mode-39 - IBF with CPU Util
                //0x28-Mode-40
                //0x29-Mode-41
                //0x30-Mode-48: Dual Link TX power test
                //0x31-Mode-49: Dual Link IQ cal
                //0x32-Mode-50: DPD cal on chain 3 (primary), chain 0 (conc)
                //0x33 - Mode 51 --  PAPRD Cal
                byte txchmask, // tx chain mask (concmode = false, no effect)
                byte rxchmask, // rx chain mask (concmode = false, no effect)
                UInt16 freq, // center frequency to be used
                UInt32 userparm1, // rx delay for cal
                UInt32 userparm2, // txto rx delay.
                // call mode setting parameters start here
                UInt32 cur_tbl_idx, // current index of the gain state table
                UInt32 force_gain_enable, // 0: disabled, 1: enabled
                // TPC parameters start here if tx power look up table is enabled
                UInt32 mcs, // Modulation and Coding Scheme (MCS)
                UInt32 nss, // Number of Spatial Streams (NSS)
                UInt16 mpdulen, // MPDU length in bytes
                UInt16 ftpgcount, // no of continuous tone or packet
                byte pkttype, // 0-CCK, 1-6M, 2-HT, 3-VHT mixed
                byte ldpc, // LDPC enable
                byte stbc, // STBC enable
                byte gi, // AUTO/SGI/LGI
                byte ampdubit, // enable AMPDU bit in the data packet
                byte chainmask, // MIMO chain mask (1/3)
                byte paprdchmask, // IBF PAPRD chain mask
                sbyte dacgain, // DAC gain
                byte gainidx, // Gainstate index
                byte rand, // 0: use fixed payload, 1: use random payload
                byte payloadword0, // fixed payload LSB 32bit
                byte payloadword1, // fixed payload MSB 32bit
                byte ftpgdatatype, // payload type at modulation point (0-OFF, 2-tone, 3-PN)
                byte payloadsel, // 0 - ALL 0, 1 - ALL 1, 2 - HT LTF, 3 - VHT LTF
                byte pktbwcode, // 0 DYN, 1 STATIC
                byte tpc_glut_idx, // TPC glut index
                byte paprd_type, // 1- Feedback RX 1, 2-Feedback RX 2
                byte seed, // PAPRD seed value
                out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x4ECA);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("cur_tbl_idx", Convert.ToString(cur_tbl_idx));
            tlv2AddRspParamQ5("force_gain_enable", Convert.ToString(force_gain_enable));
            tlv2AddRspParamQ5("mcs", Convert.ToString(mcs));
            tlv2AddRspParamQ5("nss", Convert.ToString(nss));
            tlv2AddRspParamQ5("mpdulen", Convert.ToString(mpdulen));
            tlv2AddRspParamQ5("ftpgcount", Convert.ToString(ftpgcount));
            tlv2AddRspParamQ5("pkttype", Convert.ToString(pkttype));
            tlv2AddRspParamQ5("ldpc", Convert.ToString(ldpc));
            tlv2AddRspParamQ5("stbc", Convert.ToString(stbc));
            tlv2AddRspParamQ5("gi", Convert.ToString(gi));
            tlv2AddRspParamQ5("ampdubit", Convert.ToString(ampdubit));
            tlv2AddRspParamQ5("chainmask", Convert.ToString(chainmask));
            tlv2AddRspParamQ5("paprdchmask", Convert.ToString(paprdchmask));
            // dacgain is signed, so a negative gain is sent as text with a minus sign, for example
            // "-3".
            tlv2AddRspParamQ5("dacgain", Convert.ToString(dacgain));
            tlv2AddRspParamQ5("gainidx", Convert.ToString(gainidx));
            tlv2AddRspParamQ5("rand", Convert.ToString(rand));
            tlv2AddRspParamQ5("payloadword0", Convert.ToString(payloadword0));
            tlv2AddRspParamQ5("payloadword1", Convert.ToString(payloadword1));
            tlv2AddRspParamQ5("ftpgdatatype", Convert.ToString(ftpgdatatype));
            tlv2AddRspParamQ5("payloadsel", Convert.ToString(payloadsel));
            tlv2AddRspParamQ5("pktbwcode", Convert.ToString(pktbwcode));
            tlv2AddRspParamQ5("tpc_glut_idx", Convert.ToString(tpc_glut_idx));
            tlv2AddRspParamQ5("paprd_type", Convert.ToString(paprd_type));
            tlv2AddRspParamQ5("seed", Convert.ToString(seed));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }
        /// <summary>
        /// Asks the chip to raise the error given by errorcode. The meaning of the three data words
        /// depends on that code.
        /// </summary>
        public override bool q5_genError(
                UInt32 errorcode, // type of error
                 UInt32 errordata1, // error data corresponding to type of error
                 UInt32 errordata2, // error data corresponding to type of error
                 UInt32 errordata3, // error data correponding to type of error
                 out byte status // generate error status
            )
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x4ECC);
            tlv2AddRspParamQ5("errorcode", Convert.ToString(errorcode));
            tlv2AddRspParamQ5("errordata1", Convert.ToString(errordata1));
            tlv2AddRspParamQ5("errordata2", Convert.ToString(errordata2));
            tlv2AddRspParamQ5("errordata3", Convert.ToString(errordata3));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }
        /// <summary>
        /// Only bit 0 of psmask has a meaning. The whole value is sent unchanged, so reserved bits
        /// set by the caller reach the chip as they are.
        /// </summary>
        public override bool q5_psMask(
            UInt32 psmask, // bit mask: bit 0 - disable fw threshold based ps (on Falcon disable HW threshold, revert to legacy ps)
                                  // all other bits reserved
                                  out UInt32 result // result of api
            )
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x4ECE);
            tlv2AddRspParamQ5("psmask", Convert.ToString(psmask));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));

            return true;
        }
        /// <summary>
        /// cfgrevert picks whether the DUT setup or the reference TPC setup is used.
        /// </summary>
        public override bool q5_clpc(
            byte phyid, // physical interface ID (primary or conc)
                 byte bwcode, // bandwidth code 0 - 20 MHz, 1- 40 MHz, 2 - 80MHz
                 byte txchmask, // tx chain mask
                 byte rxchmask, // rx chain mask
                 byte lgenable, // enable/disable LG PA
                 byte clpcmode, // Legacy mode vs HTVHT
                 byte cfgrevert, // 0 - DUT , 1 - referece TPC
                 out byte status// generate error status
            )
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x4ED0);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("lgenable", Convert.ToString(lgenable));
            tlv2AddRspParamQ5("clpcmode", Convert.ToString(clpcmode));
            tlv2AddRspParamQ5("cfgrevert", Convert.ToString(cfgrevert));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }
        /// <summary>
        /// Runs the DAC calibration selected by calcmdid on the given chains. The status byte is
        /// returned, and the method still returns true.
        /// </summary>
        public override bool q5_phyDACCal(
            byte phyid, // physical interface ID (primary or conc)
                 byte bwcode, // bandwidth code: 0 -20Mhz, 1 - 40Mhz ,2 - 80Mhz
                 byte txchmask, // tx chain mask
                 byte rxchmask, // rx chain mask
                 byte calcmdid, // Cal mode Id
                 out byte status // generate error status
            )
        {

            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(0x4ED2);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("calcmdid", Convert.ToString(calcmdid));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }

        #endregion // Interface_IWlanDut Implementation

    }
}
