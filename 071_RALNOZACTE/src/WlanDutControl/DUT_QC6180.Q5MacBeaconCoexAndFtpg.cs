/*
 * Builds firmware test commands for a WLAN device over the phone library's TLV2 interface and
 * returns the numeric status the device reports. Each method runs the same sequence on the shared
 * Phone.PhoneInstance. FTM_WLAN_TLV2_CreateQ5 opens a command with a fixed command id. Scalar
 * arguments are then added one by one as a name plus decimal text through tlv2AddRspParamQ5, and
 * array arguments go in as raw bytes through FTM_WLAN_TLV2_AddParamQ5. FTM_WLAN_TLV2_CompleteQ5
 * finishes the command, and tlv2GetRspParamQ5("result") supplies the out value. Every path that
 * finishes returns true, so callers learn the outcome from result or from an exception, not from
 * the return value.
 */
using System;
using System.Text;
using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using QC;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        /// <summary>
        /// Sends the beacon diagnostic command with all nineteen input arguments as named scalars
        /// and no array fields. The uint arguments are forwarded unchanged with no range check
        /// here, so a value such as bcninterval 100 is sent as the text "100".
        /// </summary>
        public override bool q5_macBeacon(uint macidmask, uint nodeidmask, uint npackets, uint packettypemask, uint packettype, uint bcninterval, uint dtimperiod, uint bcnmissinterval, uint bcnlenmismatchinterval, uint bcnhashmismatchinterval, uint mgmtpackettypemask, uint mgmtpacketgentimerinterval, uint mgmtnodeidmask, uint mgmtmacidmask, uint mgmtqueueidmask, byte subcase, byte ppdupostmode, byte method, byte socretflag, out uint result)
        {
            // The phone instance is fetched once and used for the create and complete calls, while
            // the scalar adds and the result read go through the class helpers.
            Phone phone = Phone.PhoneInstance;
            

            // Selects the command by casting a WLAN_TLV2_CID value to ushort; every parameter
            // added from here until CompleteQ5 belongs to this command.
            phone.FTM_WLAN_TLV2_CreateQ5((ushort)WLAN_TLV2_CID.WLAN_FTM_CID_EXEC_DIAG_MBEACON);

            // Convert.ToString on a uint gives plain decimal text, so a mask of 0x3 is sent as
            // "3", not as a hex string.
            tlv2AddRspParamQ5("macidmask", Convert.ToString(macidmask));

            tlv2AddRspParamQ5("nodeidmask", Convert.ToString(nodeidmask));

            tlv2AddRspParamQ5("npackets", Convert.ToString(npackets));

            tlv2AddRspParamQ5("packettypemask", Convert.ToString(packettypemask));

            tlv2AddRspParamQ5("packettype", Convert.ToString(packettype));

            tlv2AddRspParamQ5("bcninterval", Convert.ToString(bcninterval));

            tlv2AddRspParamQ5("dtimperiod", Convert.ToString(dtimperiod));

            tlv2AddRspParamQ5("bcnmissinterval", Convert.ToString(bcnmissinterval));

            tlv2AddRspParamQ5("bcnlenmismatchinterval", Convert.ToString(bcnlenmismatchinterval));

            tlv2AddRspParamQ5("bcnhashmismatchinterval", Convert.ToString(bcnhashmismatchinterval));

            tlv2AddRspParamQ5("mgmtpackettypemask", Convert.ToString(mgmtpackettypemask));

            tlv2AddRspParamQ5("mgmtpacketgentimerinterval", Convert.ToString(mgmtpacketgentimerinterval));

            tlv2AddRspParamQ5("mgmtnodeidmask", Convert.ToString(mgmtnodeidmask));

            tlv2AddRspParamQ5("mgmtmacidmask", Convert.ToString(mgmtmacidmask));

            tlv2AddRspParamQ5("mgmtqueueidmask", Convert.ToString(mgmtqueueidmask));

            tlv2AddRspParamQ5("subcase", Convert.ToString(subcase));

            tlv2AddRspParamQ5("ppdupostmode", Convert.ToString(ppdupostmode));

            tlv2AddRspParamQ5("method", Convert.ToString(method));

            tlv2AddRspParamQ5("socretflag", Convert.ToString(socretflag));

            // Finishes the command after the last parameter, socretflag; the result is read only
            // after this point.
            phone.FTM_WLAN_TLV2_CompleteQ5();

            // FTM Response parameters processing 
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));

            // Returns true unconditionally, so result is the only outcome signal. If
            // tlv2GetRspParamQ5 yields null, Convert turns it into 0, which looks the same as a
            // reported 0.
            return true;
        }



        /// <summary>
        /// Sends the coexistence control command. Most arguments are scalars sent as decimal text.
        /// inputmsgbody, pta_mode and pta_en are arrays added as raw bytes, and they keep their
        /// place in the argument order among the scalars.
        /// </summary>
        public override bool q5_macCoex(uint coextestid, uint macidmask, uint gpm_pkt_cnt, uint coexmode, byte coexenable, byte mci_dis, byte use_2x2_mode, byte wlan_weight_group, byte force_wait_ba, byte conc_tx, byte bt_shared_ant_mask, byte wl_tx_pri_allows_bt_tx_shared_ant, byte wl_tx_pri_allows_bt_rx_shared_ant, byte bt_tx_pri_allows_wl_tx_shared_ant, byte bt_rx_pri_allows_wl_tx_unshared_ant, byte cca_thresh_en_bt, byte cca_thresh_en_lte, byte inputmsgtype, ushort nlen, uint[] inputmsgbody, uint gpm_wait_timeout, uint disable_timestamp, uint coex_param1_pmh, uint coex_param1_lcmh, uint coex_param1_lmh, uint x_header, uint x_body, byte[] pta_mode, byte[] pta_en, byte low_pri_slice_enable, byte hi_pri_slice_enable, out uint result)
        {


            Phone phone = Phone.PhoneInstance;
            // Handle carries the ASCII name of each raw array field. Each assignment below
            // replaces it with a new array whose length equals the name length, and GetBytes adds
            // no terminating zero.
            byte[] Handle = new byte[32];

            // Command id for coexistence control; the scalar and array parameters below all attach
            // to it.
            phone.FTM_WLAN_TLV2_CreateQ5((ushort)WLAN_TLV2_CID.WLAN_FTM_CID_EXEC_MAC_COEXCTRL); 

            tlv2AddRspParamQ5("coextestid", Convert.ToString(coextestid));

            tlv2AddRspParamQ5("macidmask", Convert.ToString(macidmask));

            tlv2AddRspParamQ5("gpm_pkt_cnt", Convert.ToString(gpm_pkt_cnt));

            tlv2AddRspParamQ5("coexmode", Convert.ToString(coexmode));

            tlv2AddRspParamQ5("coexenable", Convert.ToString(coexenable));

            tlv2AddRspParamQ5("mci_dis", Convert.ToString(mci_dis));

            tlv2AddRspParamQ5("use_2x2_mode", Convert.ToString(use_2x2_mode));

            tlv2AddRspParamQ5("wlan_weight_group", Convert.ToString(wlan_weight_group));

            tlv2AddRspParamQ5("force_wait_ba", Convert.ToString(force_wait_ba));

            tlv2AddRspParamQ5("conc_tx", Convert.ToString(conc_tx));

            tlv2AddRspParamQ5("bt_shared_ant_mask", Convert.ToString(bt_shared_ant_mask));

            tlv2AddRspParamQ5("wl_tx_pri_allows_bt_tx_shared_ant", Convert.ToString(wl_tx_pri_allows_bt_tx_shared_ant));

            tlv2AddRspParamQ5("wl_tx_pri_allows_bt_rx_shared_ant", Convert.ToString(wl_tx_pri_allows_bt_rx_shared_ant));

            tlv2AddRspParamQ5("bt_tx_pri_allows_wl_tx_shared_ant", Convert.ToString(bt_tx_pri_allows_wl_tx_shared_ant));

            tlv2AddRspParamQ5("bt_rx_pri_allows_wl_tx_unshared_ant", Convert.ToString(bt_rx_pri_allows_wl_tx_unshared_ant));

            tlv2AddRspParamQ5("cca_thresh_en_bt", Convert.ToString(cca_thresh_en_bt));

            tlv2AddRspParamQ5("cca_thresh_en_lte", Convert.ToString(cca_thresh_en_lte));

            tlv2AddRspParamQ5("inputmsgtype", Convert.ToString(inputmsgtype));

            // nlen is sent only as a value; it does not limit how many bytes of inputmsgbody are
            // copied below.
            tlv2AddRspParamQ5("nlen", Convert.ToString(nlen));

            // The message body field is always sent as exactly 64 bytes, which is 16 uint
            // elements.
            byte[] inputmsgbody_data = new byte[64];
            Handle = Encoding.ASCII.GetBytes("inputmsgbody");
            // BlockCopy copies the first 64 bytes of the uint array in the host's byte order, so
            // on a little-endian host an element 0x00000102 becomes bytes 02 01 00 00. An array
            // shorter than 16 elements makes BlockCopy throw ArgumentException, a null array
            // throws ArgumentNullException, and elements past the sixteenth are dropped.
            Buffer.BlockCopy(inputmsgbody, 0, inputmsgbody_data, 0, 64);
            // Adds the field under the name held in Handle, with the 64 copied bytes as its value.
            phone.FTM_WLAN_TLV2_AddParamQ5(Handle, inputmsgbody_data);

            tlv2AddRspParamQ5("gpm_wait_timeout", Convert.ToString(gpm_wait_timeout));

            tlv2AddRspParamQ5("disable_timestamp", Convert.ToString(disable_timestamp));

            tlv2AddRspParamQ5("coex_param1_pmh", Convert.ToString(coex_param1_pmh));

            tlv2AddRspParamQ5("coex_param1_lcmh", Convert.ToString(coex_param1_lcmh));

            tlv2AddRspParamQ5("coex_param1_lmh", Convert.ToString(coex_param1_lmh));

            tlv2AddRspParamQ5("x_header", Convert.ToString(x_header));

            tlv2AddRspParamQ5("x_body", Convert.ToString(x_body));

            Handle = Encoding.ASCII.GetBytes("pta_mode");
            // Unlike inputmsgbody, pta_mode is passed straight through, so its byte length is
            // whatever the caller supplies.
            phone.FTM_WLAN_TLV2_AddParamQ5(Handle, pta_mode);

            Handle = Encoding.ASCII.GetBytes("pta_en");
            // pta_en is likewise sent at the caller's length, placed after pta_mode and before the
            // two slice-enable scalars.
            phone.FTM_WLAN_TLV2_AddParamQ5(Handle, pta_en);

            tlv2AddRspParamQ5("low_pri_slice_enable", Convert.ToString(low_pri_slice_enable));

            tlv2AddRspParamQ5("hi_pri_slice_enable", Convert.ToString(hi_pri_slice_enable));

            // Completes the command once the last scalar, hi_pri_slice_enable, has been added.
            phone.FTM_WLAN_TLV2_CompleteQ5();

            // FTM Response parameters processing 
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));

            // As in the other methods, true is returned whatever result holds.
            return true;
        }

        /// <summary>
        /// Sends the MAC task control command with four byte values, each sent as decimal text from
        /// "0" to "255". No array fields are involved, so this is the shortest form of the create,
        /// add, complete and read sequence.
        /// </summary>
        public override bool q5_macTskCtrl(byte startval, byte stopval, byte quitval, byte exitval, out uint result)
        {
            Phone phone = Phone.PhoneInstance;

            // Command id for MAC task control.
            phone.FTM_WLAN_TLV2_CreateQ5((ushort)WLAN_TLV2_CID.WLAN_FTM_CID_EXEC_MAC_TSKCTRL); 

            tlv2AddRspParamQ5("startval", Convert.ToString(startval));

            tlv2AddRspParamQ5("stopval", Convert.ToString(stopval));

            tlv2AddRspParamQ5("quitval", Convert.ToString(quitval));

            tlv2AddRspParamQ5("exitval", Convert.ToString(exitval));

            // Completes the command after exitval, the last of the four values.
            phone.FTM_WLAN_TLV2_CompleteQ5();

            // FTM Response parameters processing 
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));


            // The out result is the only outcome signal; the return is always true.
            return true;
        }

        /// <summary>
        /// Sends the PHY FTPG control command, the largest parameter set here. Scalars of uint,
        /// ushort and byte type are added as decimal text in declaration order. ftpggentlvparamidx
        /// and ftpggentlvparamval are copied into fixed 80-byte buffers, and chainmasks is sent as
        /// the caller's byte array.
        /// </summary>
        public override bool q5_macPhyFtpg(byte phyid, uint requestid, uint sequencen, uint phytimerinterval, uint ftpgtestid, uint ftpgtesttime, uint npackets, uint macidmask, uint startdelay, uint ftpgctrl0, uint ftpgctrl1, uint testid, uint ftpgseqnum, uint mcs, uint nss, uint crccountm, uint tpcparamsi, uint txpwrshared, uint txpwrunshared, uint schemecodeidxpri80, uint dummyruidxpri80, uint schemecodeidxsec80, uint dummyruidxsec80, uint[] ftpggentlvparamidx, uint[] ftpggentlvparamval, uint drmgainctrl, uint dcmgainctrl, uint phycalmask, ushort mpdulen, ushort ftpgcount, ushort loglvlmask, ushort freq, ushort bandcenterfreqphya, ushort bandcenterfreqphyb, ushort trig2txdelay, byte coldboot, byte pdmemdump, byte eneventlog, byte setphybw, byte issbsmode, byte targetuser, byte pkttype, byte pktsubtype, byte numusers, byte dcm2, byte hesigbminmcs, byte bwcode, byte ldpc, byte stbc, byte gi, byte ampdubit, byte rxchmask, byte paprdchmask, byte dpd_en, byte payloadword0, byte payloadword1, byte ftpgdatatype, byte pktbwcode, byte txchmask, byte pkterrtype, byte pkterrval, byte dynprichn, byte afactor, byte enable, byte rand, byte seed, byte payloadsel, byte cbstate, byte rate, byte ratebw, byte ibfcal_en, byte wifi_standard, byte[] chainmasks, byte heuplinkuserrustartidx, byte heuplinkuserrusize, byte usecenterru, byte forcedmode, byte forceddacgainval, byte forcedtxgainidxval, byte forcedtargetpwrval_dbm4, byte phydbgmode, byte phymode, byte bandcode, byte txppm, byte puncpattern, out uint result)
        {
            Phone phone = Phone.PhoneInstance;
            // Handle is reassigned to the ASCII name of each raw field just before that field is
            // added.
            byte[] Handle = new byte[32];



            // Command id for PHY FTPG control; everything added until CompleteQ5 attaches to it.
            phone.FTM_WLAN_TLV2_CreateQ5((ushort)WLAN_TLV2_CID.WLAN_FTM_CID_EXEC_MAC_PHY_FTPGCTRL);

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));

            tlv2AddRspParamQ5("requestid", Convert.ToString(requestid));

            tlv2AddRspParamQ5("sequencen", Convert.ToString(sequencen));

            tlv2AddRspParamQ5("phytimerinterval", Convert.ToString(phytimerinterval));

            tlv2AddRspParamQ5("ftpgtestid", Convert.ToString(ftpgtestid));

            tlv2AddRspParamQ5("ftpgtesttime", Convert.ToString(ftpgtesttime));

            tlv2AddRspParamQ5("npackets", Convert.ToString(npackets));

            tlv2AddRspParamQ5("macidmask", Convert.ToString(macidmask));

            tlv2AddRspParamQ5("startdelay", Convert.ToString(startdelay));

            tlv2AddRspParamQ5("ftpgctrl0", Convert.ToString(ftpgctrl0));

            tlv2AddRspParamQ5("ftpgctrl1", Convert.ToString(ftpgctrl1));

            tlv2AddRspParamQ5("testid", Convert.ToString(testid));

            tlv2AddRspParamQ5("ftpgseqnum", Convert.ToString(ftpgseqnum));

            tlv2AddRspParamQ5("mcs", Convert.ToString(mcs));

            tlv2AddRspParamQ5("nss", Convert.ToString(nss));

            tlv2AddRspParamQ5("crccountm", Convert.ToString(crccountm));

            tlv2AddRspParamQ5("tpcparamsi", Convert.ToString(tpcparamsi));

            tlv2AddRspParamQ5("txpwrshared", Convert.ToString(txpwrshared));

            tlv2AddRspParamQ5("txpwrunshared", Convert.ToString(txpwrunshared));

            tlv2AddRspParamQ5("schemecodeidxpri80", Convert.ToString(schemecodeidxpri80));

            tlv2AddRspParamQ5("dummyruidxpri80", Convert.ToString(dummyruidxpri80));

            tlv2AddRspParamQ5("schemecodeidxsec80", Convert.ToString(schemecodeidxsec80));

            tlv2AddRspParamQ5("dummyruidxsec80", Convert.ToString(dummyruidxsec80));


            // 80 bytes is 20 uint elements, and this field is always this size whatever the array
            // length.
            byte[] ftpggentlvparamidx_data = new byte[80];
            Handle = Encoding.ASCII.GetBytes("ftpggentlvparamidx");
            // Copies the first 20 elements in host byte order. Fewer than 20 elements makes
            // BlockCopy throw ArgumentException, and extra elements are ignored.
            Buffer.BlockCopy(ftpggentlvparamidx, 0, ftpggentlvparamidx_data, 0, 80);
            phone.FTM_WLAN_TLV2_AddParamQ5(Handle, ftpggentlvparamidx_data);

            // The value array gets the same 80-byte layout, so idx element n and val element n sit
            // at the same byte offset 4 × n; for example, element 2 of each starts at byte 8.
            byte[] ftpggentlvparamval_data = new byte[80];
            Handle = Encoding.ASCII.GetBytes("ftpggentlvparamval");
            Buffer.BlockCopy(ftpggentlvparamval, 0, ftpggentlvparamval_data, 0, 80);
            // Adds the value array directly after the index array, using the same name-in-Handle
            // pattern.
            phone.FTM_WLAN_TLV2_AddParamQ5(Handle, ftpggentlvparamval_data);

            tlv2AddRspParamQ5("drmgainctrl", Convert.ToString(drmgainctrl));

            tlv2AddRspParamQ5("dcmgainctrl", Convert.ToString(dcmgainctrl));

            tlv2AddRspParamQ5("phycalmask", Convert.ToString(phycalmask));

            tlv2AddRspParamQ5("mpdulen", Convert.ToString(mpdulen));

            tlv2AddRspParamQ5("ftpgcount", Convert.ToString(ftpgcount));

            tlv2AddRspParamQ5("loglvlmask", Convert.ToString(loglvlmask));

            // freq, bandcenterfreqphya and bandcenterfreqphyb are ushort, so their text is limited
            // to the range "0" to "65535".
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));

            tlv2AddRspParamQ5("bandcenterfreqphya", Convert.ToString(bandcenterfreqphya));

            tlv2AddRspParamQ5("bandcenterfreqphyb", Convert.ToString(bandcenterfreqphyb));

            tlv2AddRspParamQ5("trig2txdelay", Convert.ToString(trig2txdelay));

            tlv2AddRspParamQ5("coldboot", Convert.ToString(coldboot));

            tlv2AddRspParamQ5("pdmemdump", Convert.ToString(pdmemdump));

            tlv2AddRspParamQ5("eneventlog", Convert.ToString(eneventlog));

            tlv2AddRspParamQ5("setphybw", Convert.ToString(setphybw));

            tlv2AddRspParamQ5("issbsmode", Convert.ToString(issbsmode));

            tlv2AddRspParamQ5("targetuser", Convert.ToString(targetuser));

            tlv2AddRspParamQ5("pkttype", Convert.ToString(pkttype));

            tlv2AddRspParamQ5("pktsubtype", Convert.ToString(pktsubtype));

            tlv2AddRspParamQ5("numusers", Convert.ToString(numusers));

            tlv2AddRspParamQ5("dcm2", Convert.ToString(dcm2));

            tlv2AddRspParamQ5("hesigbminmcs", Convert.ToString(hesigbminmcs));

            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));

            tlv2AddRspParamQ5("ldpc", Convert.ToString(ldpc));

            tlv2AddRspParamQ5("stbc", Convert.ToString(stbc));

            tlv2AddRspParamQ5("gi", Convert.ToString(gi));

            tlv2AddRspParamQ5("ampdubit", Convert.ToString(ampdubit));

            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));

            tlv2AddRspParamQ5("paprdchmask", Convert.ToString(paprdchmask));

            tlv2AddRspParamQ5("dpd_en", Convert.ToString(dpd_en));

            tlv2AddRspParamQ5("payloadword0", Convert.ToString(payloadword0));

            tlv2AddRspParamQ5("payloadword1", Convert.ToString(payloadword1));

            tlv2AddRspParamQ5("ftpgdatatype", Convert.ToString(ftpgdatatype));

            tlv2AddRspParamQ5("pktbwcode", Convert.ToString(pktbwcode));

            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));

            tlv2AddRspParamQ5("pkterrtype", Convert.ToString(pkterrtype));

            tlv2AddRspParamQ5("pkterrval", Convert.ToString(pkterrval));

            tlv2AddRspParamQ5("dynprichn", Convert.ToString(dynprichn));

            tlv2AddRspParamQ5("afactor", Convert.ToString(afactor));

            tlv2AddRspParamQ5("enable", Convert.ToString(enable));

            tlv2AddRspParamQ5("rand", Convert.ToString(rand));

            tlv2AddRspParamQ5("seed", Convert.ToString(seed));

            tlv2AddRspParamQ5("payloadsel", Convert.ToString(payloadsel));

            tlv2AddRspParamQ5("cbstate", Convert.ToString(cbstate));

            tlv2AddRspParamQ5("rate", Convert.ToString(rate));

            tlv2AddRspParamQ5("ratebw", Convert.ToString(ratebw));

            tlv2AddRspParamQ5("ibfcal_en", Convert.ToString(ibfcal_en));

            tlv2AddRspParamQ5("wifi_standard", Convert.ToString(wifi_standard));

            // chainmasks is neither resized nor copied, so its length in the command is the
            // caller's array length, and a null array reaches AddParamQ5 without a check here.
            Handle = Encoding.ASCII.GetBytes("chainmasks");
            phone.FTM_WLAN_TLV2_AddParamQ5(Handle, chainmasks);

            tlv2AddRspParamQ5("heuplinkuserrustartidx", Convert.ToString(heuplinkuserrustartidx));

            tlv2AddRspParamQ5("heuplinkuserrusize", Convert.ToString(heuplinkuserrusize));

            tlv2AddRspParamQ5("usecenterru", Convert.ToString(usecenterru));

            tlv2AddRspParamQ5("forcedmode", Convert.ToString(forcedmode));

            tlv2AddRspParamQ5("forceddacgainval", Convert.ToString(forceddacgainval));

            tlv2AddRspParamQ5("forcedtxgainidxval", Convert.ToString(forcedtxgainidxval));

            // forcedtargetpwrval_dbm4 is a byte, so its decimal text runs from "0" to "255" and
            // carries no sign.
            tlv2AddRspParamQ5("forcedtargetpwrval_dbm4", Convert.ToString(forcedtargetpwrval_dbm4));

            tlv2AddRspParamQ5("phydbgmode", Convert.ToString(phydbgmode));

            tlv2AddRspParamQ5("phymode", Convert.ToString(phymode));

            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));

            tlv2AddRspParamQ5("txppm", Convert.ToString(txppm));

            tlv2AddRspParamQ5("puncpattern", Convert.ToString(puncpattern));

            // Completes the command after puncpattern; the result read follows.
            phone.FTM_WLAN_TLV2_CompleteQ5();

            // FTM Response parameters processing 
            result = Convert.ToUInt32(tlv2GetRspParamQ5("result"));


            // Returns true whatever result holds, so callers must inspect result.
            return true;
        }
    }
}
