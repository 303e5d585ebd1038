/*
 * Runs one combined calibration request on the device through a TLV2 command and hands the results
 * back in out arrays. The method opens a TLV2 command with sub-opcode 186 on the shared Phone
 * instance. It adds each scalar input as a decimal string and each array input as a fixed-length
 * byte block, then completes the command. It then reads named response parameters one by one into
 * a cleared scratch buffer and copies the leading bytes of each into output arrays allocated at
 * the start. The create, add, complete, read order must be kept, because the response reads come
 * after the completed command.
 */
using System;
using System.Text;

using QC.QMSLPhone;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        /// <summary>
        /// Every output array is created with a fixed length, so callers get these sizes whatever
        /// the inputs: 32 entries for the cl corrections, gains and pre-results, and 112 for the tx
        /// and rx corrections. Each input array must hold at least as many bytes as the block
        /// copied from it below, or Buffer.BlockCopy throws an ArgumentException. A null array
        /// throws an ArgumentNullException.
        /// </summary>
        public override bool CombinedCal(PhyID phyId, uint cbGroup, BAND_CODE bandCode, uint freq, uint dynBw, uint chain,
            uint nPlaybackTone, uint lenPlaybackTone, uint playbackToneIdx, uint playbackToneLen, byte[] playbackTones,
            ushort[] calToneList, uint initCal, uint iteration, uint clLoc, uint isRunCalTx, uint combine,
            uint homeChan, uint synth, uint verbose, uint maxOffset, uint dbs, uint iqIter, uint clIter, uint numGains,
            uint dbStep, uint calMode, uint havePreResult, uint[] preResultMagTx, uint[] preResultMagRx, uint[] preResultPhaseTx,
            uint[] preResultPhaseRx, uint[] clOffset, short[] clCorr_R, short[] clCorr_I, short[] txCorr_R, short[] txCorr_I,
            short[] rxCorr_R, short[] rxCorr_I, out short[] oclCorr_R, out short[] oclCorr_I, out short[] otxCorr_R,
            out short[] otxCorr_I, out short[] orxCorr_R, out short[] orxCorr_I, out uint[] otxGainIdx, out uint[] otxDacGain,
            out uint[] orxGainIdx, out uint[] opreResultMagTx, out uint[] opreResultMagRx, out uint[] opreResultPhaseTx,
            out uint[] opreResultPhaseRx)
        {
            // Every TLV2 call below goes through this one Phone object, from Create through the
            // last response read.
            Phone phone = Phone.PhoneInstance;
            string strPhone = "";
            byte[] bReqData = new byte[32];

            // Output sizes match the byte counts read back later: 32 shorts are 64 bytes, the
            // count copied into oclCorr_R and oclCorr_I.
            oclCorr_R = new short[32];
            oclCorr_I = new short[32];

            // 112 shorts are 224 bytes, the block size used for the tx and rx correction
            // parameters in both directions.
            otxCorr_R = new short[112];
            otxCorr_I = new short[112];

            orxCorr_R = new short[112];
            orxCorr_I = new short[112];

            // 32 uints are 128 bytes, the block size used for the gain indices, the DAC gains and
            // the four pre-result arrays.
            otxGainIdx = new uint[32];
            otxDacGain = new uint[32];
            orxGainIdx = new uint[32];

            opreResultMagTx = new uint[32];
            opreResultMagRx = new uint[32];
            opreResultPhaseTx = new uint[32];
            opreResultPhaseRx = new uint[32];


            const byte subOpcode = 186;
            // Parameters are added after this call and before FTM_WLAN_TLV2_Complete.
            phone.FTM_WLAN_TLV2_Create(subOpcode);

            // Scalar inputs are sent as decimal text, and enums are cast to UInt32 first so that
            // the number, not the enum name, is sent. For example, a freq of 5180 goes out as the
            // string "5180".
            strPhone = System.Convert.ToString(((UInt32)phyId));
            tlv2AddRspParam("phyId", strPhone);

            strPhone = System.Convert.ToString(cbGroup);
            tlv2AddRspParam("cbGroup", strPhone);

            strPhone = System.Convert.ToString(((UInt32)bandCode));
            tlv2AddRspParam("bandCode", strPhone);

            strPhone = System.Convert.ToString(freq);
            tlv2AddRspParam("freq", strPhone);

            strPhone = System.Convert.ToString(dynBw);
            tlv2AddRspParam("dynBw", strPhone);

            strPhone = System.Convert.ToString(chain);
            tlv2AddRspParam("chain", strPhone);

            strPhone = System.Convert.ToString(nPlaybackTone);
            tlv2AddRspParam("nPlaybackTone", strPhone);

            strPhone = System.Convert.ToString(lenPlaybackTone);
            tlv2AddRspParam("lenPlaybackTone", strPhone);

            strPhone = System.Convert.ToString(playbackToneIdx);
            tlv2AddRspParam("playbackToneIdx", strPhone);

            strPhone = System.Convert.ToString(playbackToneLen);
            tlv2AddRspParam("playbackToneLen", strPhone);

            // b is a 1024-byte scratch buffer shared by every array parameter. Each copy writes
            // only its leading bytes, and the whole buffer is passed to AddParam. Parameter names
            // are sent as ASCII bytes.
            byte[] b = new byte[32 * 32];
            bReqData = Encoding.ASCII.GetBytes("playbackTones");
            // Copies 32 bytes, so playbackTones needs at least 32 elements.
            Buffer.BlockCopy(playbackTones, 0, b, 0, 32);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            bReqData = Encoding.ASCII.GetBytes("calToneList");
            // BlockCopy counts bytes, not elements: 32 bytes of ushort are the first 16 entries of
            // calToneList.
            Buffer.BlockCopy(calToneList, 0, b, 0, 32);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            strPhone = System.Convert.ToString(initCal);
            tlv2AddRspParam("initCal", strPhone);

            strPhone = System.Convert.ToString(iteration);
            tlv2AddRspParam("iteration", strPhone);

            strPhone = System.Convert.ToString(clLoc);
            tlv2AddRspParam("clLoc", strPhone);

            strPhone = System.Convert.ToString(isRunCalTx);
            tlv2AddRspParam("isRunCalTx", strPhone);

            strPhone = System.Convert.ToString(combine);
            tlv2AddRspParam("combine", strPhone);

            strPhone = System.Convert.ToString(homeChan);
            tlv2AddRspParam("homeChan", strPhone);

            strPhone = System.Convert.ToString(synth);
            tlv2AddRspParam("synth", strPhone);

            strPhone = System.Convert.ToString(verbose);
            tlv2AddRspParam("verbose", strPhone);

            strPhone = System.Convert.ToString(maxOffset);
            tlv2AddRspParam("maxOffset", strPhone);

            strPhone = System.Convert.ToString(dbs);
            tlv2AddRspParam("dbs", strPhone);

            strPhone = System.Convert.ToString(iqIter);
            tlv2AddRspParam("iqIter", strPhone);

            strPhone = System.Convert.ToString(clIter);
            tlv2AddRspParam("clIter", strPhone);

            strPhone = System.Convert.ToString(numGains);
            tlv2AddRspParam("numGains", strPhone);

            strPhone = System.Convert.ToString(dbStep);
            tlv2AddRspParam("dbStep", strPhone);

            strPhone = System.Convert.ToString(calMode);
            tlv2AddRspParam("calMode", strPhone);

            strPhone = System.Convert.ToString(havePreResult);
            tlv2AddRspParam("havePreResult", strPhone);

            bReqData = Encoding.ASCII.GetBytes("preResultMagTx");
            // 128 bytes are the first 32 uint entries of each pre-result array and of clOffset.
            Buffer.BlockCopy(preResultMagTx, 0, b, 0, 128);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            bReqData = Encoding.ASCII.GetBytes("preResultMagRx");
            Buffer.BlockCopy(preResultMagRx, 0, b, 0, 128);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            bReqData = Encoding.ASCII.GetBytes("preResultPhaseTx");
            Buffer.BlockCopy(preResultPhaseTx, 0, b, 0, 128);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            bReqData = Encoding.ASCII.GetBytes("preResultPhaseRx");
            Buffer.BlockCopy(preResultPhaseRx, 0, b, 0, 128);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            bReqData = Encoding.ASCII.GetBytes("clOffset");
            Buffer.BlockCopy(clOffset, 0, b, 0, 128);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            bReqData = Encoding.ASCII.GetBytes("clCorr_R");
            // 64 bytes are the first 32 short entries of clCorr_R and clCorr_I.
            Buffer.BlockCopy(clCorr_R, 0, b, 0, 64);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            bReqData = Encoding.ASCII.GetBytes("clCorr_I");
            Buffer.BlockCopy(clCorr_I, 0, b, 0, 64);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            bReqData = Encoding.ASCII.GetBytes("txCorr_R");
            // 224 bytes are the first 112 short entries of each tx and rx correction array.
            Buffer.BlockCopy(txCorr_R, 0, b, 0, 224);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            bReqData = Encoding.ASCII.GetBytes("txCorr_I");
            Buffer.BlockCopy(txCorr_I, 0, b, 0, 224);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            bReqData = Encoding.ASCII.GetBytes("rxCorr_R");
            Buffer.BlockCopy(rxCorr_R, 0, b, 0, 224);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            bReqData = Encoding.ASCII.GetBytes("rxCorr_I");
            Buffer.BlockCopy(rxCorr_I, 0, b, 0, 224);
            phone.FTM_WLAN_TLV2_AddParam(bReqData, b);

            // Closes the command; response parameters are read only after this point.
            phone.FTM_WLAN_TLV2_Complete();

            // The response buffer is also 1024 bytes. It is cleared before every read, so bytes
            // from an earlier parameter never reach the next output.
            byte[] bRspData = new byte[32 * 32];

            //oclCorr_R
            Array.Clear(bRspData, 0, bRspData.Length);
            bReqData = Encoding.ASCII.GetBytes("clCorr_R");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            // Only the first 64 bytes of the response buffer are used, filling all 32 entries of
            // oclCorr_R; any further response bytes are dropped.
            Buffer.BlockCopy(bRspData, 0, oclCorr_R, 0, 64);

            //oclCorr_I
            Array.Clear(bRspData, 0, bRspData.Length);
            bReqData = Encoding.ASCII.GetBytes("clCorr_I");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            Buffer.BlockCopy(bRspData, 0, oclCorr_I, 0, 64);

            //otxCorr_R
            Array.Clear(bRspData, 0, bRspData.Length);
            bReqData = Encoding.ASCII.GetBytes("txCorr_R");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            // 224 bytes fill all 112 shorts of otxCorr_R; the same size is used for otxCorr_I and
            // both rx arrays.
            Buffer.BlockCopy(bRspData, 0, otxCorr_R, 0, 224);

            //otxCorr_I
            Array.Clear(bRspData, 0, bRspData.Length);
            bReqData = Encoding.ASCII.GetBytes("txCorr_I");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            Buffer.BlockCopy(bRspData, 0, otxCorr_I, 0, 224);

            //orxCorr_R
            Array.Clear(bRspData, 0, bRspData.Length);
            bReqData = Encoding.ASCII.GetBytes("rxCorr_R");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            Buffer.BlockCopy(bRspData, 0, orxCorr_R, 0, 224);

            //orxCorr_I
            Array.Clear(bRspData, 0, bRspData.Length);
            bReqData = Encoding.ASCII.GetBytes("rxCorr_I");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            Buffer.BlockCopy(bRspData, 0, orxCorr_I, 0, 224);

            //otxGainIdx
            Array.Clear(bRspData, 0, bRspData.Length);
            // txGainIdx, txDacGain and rxGainIdx have no matching input parameter; they come only
            // from the response.
            bReqData = Encoding.ASCII.GetBytes("txGainIdx");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            // 128 bytes fill the 32 uint entries of otxGainIdx, and the next two reads use the
            // same size.
            Buffer.BlockCopy(bRspData, 0, otxGainIdx, 0, 128);

            //otxDacGain
            Array.Clear(bRspData, 0, bRspData.Length);
            bReqData = Encoding.ASCII.GetBytes("txDacGain");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            Buffer.BlockCopy(bRspData, 0, otxDacGain, 0, 128);

            //orxGainIdx
            Array.Clear(bRspData, 0, bRspData.Length);
            bReqData = Encoding.ASCII.GetBytes("rxGainIdx");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            Buffer.BlockCopy(bRspData, 0, orxGainIdx, 0, 128);

            //opreResultMagTx
            Array.Clear(bRspData, 0, bRspData.Length);
            // The pre-result arrays are sent as inputs and read back under the same names, so the
            // caller receives the response values for them in the matching out arrays.
            bReqData = Encoding.ASCII.GetBytes("preResultMagTx");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            Buffer.BlockCopy(bRspData, 0, opreResultMagTx, 0, 128);

            //opreResultMagRx
            Array.Clear(bRspData, 0, bRspData.Length);
            bReqData = Encoding.ASCII.GetBytes("preResultMagRx");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            Buffer.BlockCopy(bRspData, 0, opreResultMagRx, 0, 128);

            //opreResultPhaseTx
            Array.Clear(bRspData, 0, bRspData.Length);
            bReqData = Encoding.ASCII.GetBytes("preResultPhaseTx");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            Buffer.BlockCopy(bRspData, 0, opreResultPhaseTx, 0, 128);

            //opreResultPhaseRx
            Array.Clear(bRspData, 0, bRspData.Length);
            bReqData = Encoding.ASCII.GetBytes("preResultPhaseRx");
            phone.FTM_WLAN_TLV2_GetRspParam(bReqData, bRspData);
            Buffer.BlockCopy(bRspData, 0, opreResultPhaseRx, 0, 128);

            // Returns true once every response parameter has been copied into its output array.
            return true;
        }


    }
}
