/*
 * Wraps seven Q5 factory-test WLAN commands for the QC6180 device as override methods of the
 * DUT_QC6180 partial class, turning typed arguments into one TLV2 command and typed results back
 * out. Every method takes the shared Phone.PhoneInstance, opens a command with its own fixed code
 * through FTM_WLAN_TLV2_CreateQ5, adds each argument by name, sends it with
 * FTM_WLAN_TLV2_CompleteQ5, and only then reads named response fields. Scalars go through the
 * class helper tlv2AddRspParamQ5 as decimal text, while most arrays are copied byte for byte into
 * fixed-size buffers and handed to FTM_WLAN_TLV2_AddParamQ5. No handle links these calls, so the
 * command being built is held by the phone instance between them, and the create, add, complete,
 * read order has to be kept. Every method returns true, and the device's own result arrives in the
 * out status byte.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;


using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public partial class DUT_QC6180: DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
    //The methods with override at the end are applied to changed implementation in QC6180
        public override bool q5_combCal(
        byte phyid,
        byte bandcode,
        ushort freq,
        byte bwcode,
        byte adcosridx,
        byte dacosridx,
        byte txchmask,
        byte rxchmask,
        byte concmode,
        byte chcal,
        byte toneidx,
        byte homechain,
        byte dtim,
        byte clloc,
        byte combine,
        byte plybcktoneidx,
        byte iteration,
        ushort isruncaltx,
        uint userparm1,
        uint userparm2,
        uint userparm3,
        uint userparm4,
        uint userparm5,
        uint userparm6,
        uint userparm7,
        uint userparm8,
        uint[]    plybcktones,
        uint    lenplybcktones,
        int[]  prevresults_magtx,
        int[]  prevresults_magrx,
        int[]  prevresults_phasetx,
        int[]  prevresults_phaserx,
        uint[]   cloffset,
        uint    max_offset,
        uint    numtxgains,
        short[]    caltonelist,
        short[]    playbacktones,
        byte    initcal,
        byte    haveprevresults,
        byte    verbose,
        byte    dbs,
        byte    iqiter,
        byte    cliter,
        byte    playbacklen,
        byte    dbstep,
        byte    calmode,
        out int[]  clcorr_real,
        out int[]  clcorr_imag,
        out int[]  txiqcorr_real,
        out int[]  txiqcorr_imag,
        out int[]  rxiqcorr_real,
        out int[]  rxiqcorr_imag,
        out int[]  trxgainpair_txgainidx,
        out int[]  trxgainpair_txdacgain,
        out int[]  trxgainpair_rxgainidx,
        out int[]  prevresults_magtxRet,
        out int[]  prevresults_magrxRet,
        out int[]  prevresults_phasetxRet,
        out int[]  prevresults_phaserxRet,
        out byte status)
        {
            // Reused to hold the ASCII bytes of each array field's name, and reassigned before
            // every raw FTM_WLAN_TLV2_AddParamQ5 or FTM_WLAN_TLV2_GetRspParamQ5 call that takes a
            // name as bytes instead of a string.
            byte[] rspbuf = new byte[32];

            // Every command in this file goes through this one shared instance, and no command
            // object is kept locally, so the command opened next stays inside the instance until
            // CompleteQ5 sends it.
            Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            // Opens the combined calibration command with its fixed code. Every parameter added
            // between here and the CompleteQ5 call below belongs to it, so this call has to come
            // before any add.
            phone.FTM_WLAN_TLV2_CreateQ5(20027);

//Adding the parameters for the commands
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            // Each scalar is turned into decimal text with Convert.ToString and tagged with its
            // field name. For example, freq 5180 goes out as the string "5180" and a byte of 255
            // as "255".
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("chcal", Convert.ToString(chcal));
            tlv2AddRspParamQ5("toneidx", Convert.ToString(toneidx));
            tlv2AddRspParamQ5("homechain", Convert.ToString(homechain));
            tlv2AddRspParamQ5("dtim", Convert.ToString(dtim));
            tlv2AddRspParamQ5("clloc", Convert.ToString(clloc));
            tlv2AddRspParamQ5("combine", Convert.ToString(combine));
            tlv2AddRspParamQ5("plybcktoneidx", Convert.ToString(plybcktoneidx));
            tlv2AddRspParamQ5("iteration", Convert.ToString(iteration));
            tlv2AddRspParamQ5("isruncaltx", Convert.ToString(isruncaltx));
            // The eight userparm values are uint, so each can carry up to 4294967295 as text. They
            // are added in numeric order, each under its own name.
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            tlv2AddRspParamQ5("userparm5", Convert.ToString(userparm5));
            tlv2AddRspParamQ5("userparm6", Convert.ToString(userparm6));
            tlv2AddRspParamQ5("userparm7", Convert.ToString(userparm7));
            tlv2AddRspParamQ5("userparm8", Convert.ToString(userparm8));
            // Array fields skip the string helper. A fixed 64-byte buffer is filled from the uint
            // array and sent raw, which is exactly sixteen four-byte elements.
            byte [] val = new byte [ 64];
            rspbuf = Encoding.ASCII.GetBytes("plybcktones");
            // Buffer.BlockCopy copies bytes in memory order, so on a little-endian host an element
            // value of 1 lands as 01 00 00 00 in val[0..3]. A source shorter than sixteen elements
            // makes BlockCopy throw ArgumentException, a null source throws ArgumentNullException,
            // and elements past the sixteenth are never sent.
            System.Buffer.BlockCopy(plybcktones, 0, val, 0, 64);
            phone.FTM_WLAN_TLV2_AddParamQ5(rspbuf, val);
            // The count goes out as its own scalar. The plybcktones buffer above is 64 bytes
            // whatever value this field carries.
            tlv2AddRspParamQ5("lenplybcktones", Convert.ToString(lenplybcktones));
            byte [] val1 = new byte [ 64];
            // The four prevresults arrays are int[] and are sent the same way, sixteen elements
            // each. Negative values travel in two's complement, so -1 is copied as FF FF FF FF.
            rspbuf = Encoding.ASCII.GetBytes("prevresults_magtx");
            System.Buffer.BlockCopy(prevresults_magtx, 0, val1, 0, 64);
            phone.FTM_WLAN_TLV2_AddParamQ5(rspbuf, val1);
            byte [] val2 = new byte [ 64];
            rspbuf = Encoding.ASCII.GetBytes("prevresults_magrx");
            System.Buffer.BlockCopy(prevresults_magrx, 0, val2, 0, 64);
            phone.FTM_WLAN_TLV2_AddParamQ5(rspbuf, val2);
            byte [] val3 = new byte [ 64];
            rspbuf = Encoding.ASCII.GetBytes("prevresults_phasetx");
            System.Buffer.BlockCopy(prevresults_phasetx, 0, val3, 0, 64);
            phone.FTM_WLAN_TLV2_AddParamQ5(rspbuf, val3);
            byte [] val4 = new byte [ 64];
            rspbuf = Encoding.ASCII.GetBytes("prevresults_phaserx");
            System.Buffer.BlockCopy(prevresults_phaserx, 0, val4, 0, 64);
            phone.FTM_WLAN_TLV2_AddParamQ5(rspbuf, val4);

            byte [] val5 = new byte [ 64];
            // cloffset is another uint array of sixteen elements sent in a 64-byte buffer. The
            // same minimum length applies: fewer than sixteen elements makes the copy throw.
            rspbuf = Encoding.ASCII.GetBytes("cloffset");
            System.Buffer.BlockCopy(cloffset, 0, val5, 0, 64);
            phone.FTM_WLAN_TLV2_AddParamQ5(rspbuf, val5);
            tlv2AddRspParamQ5("max_offset", Convert.ToString(max_offset));
            tlv2AddRspParamQ5("numtxgains", Convert.ToString(numtxgains));
            // caltonelist and playbacktones are short[], so each 32-byte buffer holds sixteen
            // two-byte elements. On a little-endian host a value of -3 is copied as FD FF, and
            // fewer than sixteen shorts makes BlockCopy throw.
            byte [] val6 = new byte [ 32];
            rspbuf = Encoding.ASCII.GetBytes("caltonelist");
            System.Buffer.BlockCopy(caltonelist, 0, val6, 0, 32);
            phone.FTM_WLAN_TLV2_AddParamQ5(rspbuf, val6);
            byte [] val7 = new byte [ 32];
            rspbuf = Encoding.ASCII.GetBytes("playbacktones");
            System.Buffer.BlockCopy(playbacktones, 0, val7, 0, 32);
            phone.FTM_WLAN_TLV2_AddParamQ5(rspbuf, val7);
            tlv2AddRspParamQ5("initcal", Convert.ToString(initcal));
            // haveprevresults travels as a separate scalar. The four prevresults arrays above are
            // sent whether or not it is set, so the caller still has to pass arrays of at least
            // sixteen elements.
            tlv2AddRspParamQ5("haveprevresults", Convert.ToString(haveprevresults));
            tlv2AddRspParamQ5("verbose", Convert.ToString(verbose));
            tlv2AddRspParamQ5("dbs", Convert.ToString(dbs));
            tlv2AddRspParamQ5("iqiter", Convert.ToString(iqiter));
            tlv2AddRspParamQ5("cliter", Convert.ToString(cliter));
            tlv2AddRspParamQ5("playbacklen", Convert.ToString(playbacklen));
            tlv2AddRspParamQ5("dbstep", Convert.ToString(dbstep));
            tlv2AddRspParamQ5("calmode", Convert.ToString(calmode));
//Complete command and send packet on through diag port
            phone.FTM_WLAN_TLV2_CompleteQ5();

            // Results are read only after CompleteQ5, because that call sends the packet. Each
            // output is a fresh array that the response bytes are copied into; here sixteen ints
            // come from 64 bytes.
            clcorr_real = new int[16];
            byte [] clRealBuf = new byte [ 64];
            // Clearing means that any bytes FTM_WLAN_TLV2_GetRspParamQ5 leaves unwritten stay
            // zero, and the matching elements of the output read as 0.
            System.Array.Clear(clRealBuf, 0, clRealBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("clcorr_real");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, clRealBuf);
            // BlockCopy rebuilds ints from the bytes in host order, the reverse of the send path.
            // Bytes 01 00 00 00 become the element value 1 on a little-endian host.
            System.Buffer.BlockCopy(clRealBuf, 0, clcorr_real, 0, 64);
            clcorr_imag = new int[16];
            byte [] clImagBuf = new byte [ 64];
            System.Array.Clear(clImagBuf, 0, clImagBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("clcorr_imag");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, clImagBuf);
            System.Buffer.BlockCopy(clImagBuf, 0, clcorr_imag, 0, 64);
            txiqcorr_real = new int[16];
            byte [] txIqRealBuf = new byte [ 64];
            System.Array.Clear(txIqRealBuf, 0, txIqRealBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("txiqcorr_real");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, txIqRealBuf);
            System.Buffer.BlockCopy(txIqRealBuf, 0, txiqcorr_real, 0, 64);
            txiqcorr_imag = new int[16];
            byte [] txIqImagBuf = new byte [ 64];
            System.Array.Clear(txIqImagBuf, 0, txIqImagBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("txiqcorr_imag");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, txIqImagBuf);
            System.Buffer.BlockCopy(txIqImagBuf, 0, txiqcorr_imag, 0, 64);
            // The two rx IQ correction outputs are larger than the rest. Their 100-byte buffers
            // give 25 ints each, against 16 for every other array output of this method.
            rxiqcorr_real = new int[25];
            byte [] rxIqRealBuf = new byte [ 100];
            System.Array.Clear(rxIqRealBuf, 0, rxIqRealBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("rxiqcorr_real");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, rxIqRealBuf);
            System.Buffer.BlockCopy(rxIqRealBuf, 0, rxiqcorr_real, 0, 100);
            rxiqcorr_imag = new int[25];
            byte [] rxIqImagBuf = new byte [ 100];
            System.Array.Clear(rxIqImagBuf, 0, rxIqImagBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("rxiqcorr_imag");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, rxIqImagBuf);
            System.Buffer.BlockCopy(rxIqImagBuf, 0, rxiqcorr_imag, 0, 100);
            // The three trxgainpair outputs follow the same pattern: a 64-byte response field is
            // copied into sixteen ints.
            trxgainpair_txgainidx = new int[16];
            byte [] txGainIdxBuf = new byte [ 64];
            System.Array.Clear(txGainIdxBuf, 0, txGainIdxBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("trxgainpair_txgainidx");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, txGainIdxBuf);
            System.Buffer.BlockCopy(txGainIdxBuf, 0, trxgainpair_txgainidx, 0, 64);
            trxgainpair_txdacgain = new int[16];
            byte [] txDacGainBuf = new byte [ 64];
            System.Array.Clear(txDacGainBuf, 0, txDacGainBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("trxgainpair_txdacgain");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, txDacGainBuf);
            System.Buffer.BlockCopy(txDacGainBuf, 0, trxgainpair_txdacgain, 0, 64);
            trxgainpair_rxgainidx = new int[16];
            byte [] rxGainIdxBuf = new byte [ 64];
            System.Array.Clear(rxGainIdxBuf, 0, rxGainIdxBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("trxgainpair_rxgainidx");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, rxGainIdxBuf);
            System.Buffer.BlockCopy(rxGainIdxBuf, 0, trxgainpair_rxgainidx, 0, 64);
            // The prevresults fields are read back under the same names they were sent with. The
            // returned arrays have the same sixteen-int shape as the inputs, so a caller can pass
            // them straight into the prevresults inputs of a later call.
            prevresults_magtxRet = new int[16];
            byte [] magTxBuf = new byte [ 64];
            System.Array.Clear(magTxBuf, 0, magTxBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("prevresults_magtx");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, magTxBuf);
            System.Buffer.BlockCopy(magTxBuf, 0, prevresults_magtxRet, 0, 64);
            prevresults_magrxRet = new int[16];
            byte [] magRxBuf = new byte [ 64];
            System.Array.Clear(magRxBuf, 0, magRxBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("prevresults_magrx");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, magRxBuf);
            System.Buffer.BlockCopy(magRxBuf, 0, prevresults_magrxRet, 0, 64);
            prevresults_phasetxRet = new int[16];
            byte [] phaseTxBuf = new byte [ 64];
            System.Array.Clear(phaseTxBuf, 0, phaseTxBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("prevresults_phasetx");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, phaseTxBuf);
            System.Buffer.BlockCopy(phaseTxBuf, 0, prevresults_phasetxRet, 0, 64);
            prevresults_phaserxRet = new int[16];
            byte [] phaseRxBuf = new byte [ 64];
            System.Array.Clear(phaseRxBuf, 0, phaseRxBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("prevresults_phaserx");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, phaseRxBuf);
            System.Buffer.BlockCopy(phaseRxBuf, 0, prevresults_phaserxRet, 0, 64);
            // status is the only scalar output of this method and is read after all the arrays.
            // Convert.ToByte throws OverflowException if the value is above 255.
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            // The method returns true unconditionally. A failure shows only through status or
            // through an exception from one of the calls above.
            return true;
        }
        /// <summary>
        /// Sends seven scalar settings as one command with no array fields and reads back only
        /// status. The order here is dacosridx before adcosridx, the reverse of q5_combCal; each
        /// value is tagged by its name.
        /// </summary>
        public override bool q5_progDacOsr(
        byte phyid,
        byte bandcode,
        ushort freq,
        byte bwcode,
        byte dacosridx,
        byte adcosridx,
        byte concmode,
        out byte status)
        {
            Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            // Uses its own command code and follows the same create, add, complete, read sequence
            // as the other methods in this class.
            phone.FTM_WLAN_TLV2_CreateQ5(20029);

//Adding the parameters for the commands
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
//Complete command and send packet on through diag port
            phone.FTM_WLAN_TLV2_CompleteQ5();

            // As with every method here, the bool result is always true, and status carries the
            // device's outcome.
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }
        /// <summary>
        /// Sends phyid, three byte-sized user parameters and thirteen uint user parameters as one
        /// command, then reads back only status.
        /// </summary>
        public override bool q5_dbg(
        byte phyid,
        byte userparm14,
        byte userparm15,
        byte userparm16,
        uint userparm1,
        uint userparm2,
        uint userparm3,
        uint userparm4,
        uint userparm5,
        uint userparm6,
        uint userparm7,
        uint userparm8,
        uint userparm9,
        uint userparm10,
        uint userparm11,
        uint userparm12,
        uint userparm13,
        out byte status)
        {
            Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            // Opens this method's command with its own code. The adds that follow are only valid
            // after this call.
            phone.FTM_WLAN_TLV2_CreateQ5(20031);

//Adding the parameters for the commands
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            // userparm14 to userparm16 are added before userparm1 because the adds follow the
            // parameter list, and each value carries its own name.
            tlv2AddRspParamQ5("userparm14", Convert.ToString(userparm14));
            tlv2AddRspParamQ5("userparm15", Convert.ToString(userparm15));
            tlv2AddRspParamQ5("userparm16", Convert.ToString(userparm16));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            tlv2AddRspParamQ5("userparm5", Convert.ToString(userparm5));
            tlv2AddRspParamQ5("userparm6", Convert.ToString(userparm6));
            tlv2AddRspParamQ5("userparm7", Convert.ToString(userparm7));
            tlv2AddRspParamQ5("userparm8", Convert.ToString(userparm8));
            tlv2AddRspParamQ5("userparm9", Convert.ToString(userparm9));
            tlv2AddRspParamQ5("userparm10", Convert.ToString(userparm10));
            tlv2AddRspParamQ5("userparm11", Convert.ToString(userparm11));
            tlv2AddRspParamQ5("userparm12", Convert.ToString(userparm12));
            tlv2AddRspParamQ5("userparm13", Convert.ToString(userparm13));
//Complete command and send packet on through diag port
            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }
        /// <summary>
        /// Sends thirty-three scalar settings, channel setup followed by packet generation fields,
        /// as one command. No arrays are involved and only status comes back.
        /// </summary>
        public override bool q5_dpdCal(
        byte phyid,
        byte bandcode,
        byte bwcode,
        byte concmode,
        byte txchmask,
        byte rxchmask,
        ushort freq,
        uint userparm1,
        uint userparm2,
        uint cur_tbl_idx,
        uint force_gain_enable,
        uint mcs,
        uint nss,
        ushort mpdulen,
        ushort ftpgcount,
        byte pkttype,
        byte ldpc,
        byte stbc,
        byte gi,
        byte ampdubit,
        byte chainmask,
        byte paprdchmask,
        sbyte dacgain,
        byte gainidx,
        byte rand,
        byte payloadword0,
        byte payloadword1,
        byte ftpgdatatype,
        byte payloadsel,
        byte pktbwcode,
        byte tpc_glut_idx,
        byte paprd_type,
        byte seed,
        out byte status)
        {
            Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            // Opens the command first. The thirty-three named adds below attach to it, and the
            // sending happens only at CompleteQ5.
            phone.FTM_WLAN_TLV2_CreateQ5(20033);

//Adding the parameters for the commands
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
            // dacgain is the one signed input in this method. Convert.ToString gives a leading
            // minus, so -6 goes out as "-6", and the sbyte type limits it to -128..127.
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
//Complete command and send packet on through diag port
            phone.FTM_WLAN_TLV2_CompleteQ5();

            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }
        /// <summary>
        /// Sends receive settings plus a raw chainmasks byte array, then reads twelve scalar
        /// fields: status, two CRC counters, and nine values read back under the same names that
        /// were sent.
        /// </summary>
        public override bool q5_ftpgRx(
        byte phyid,
        byte rxchmask,
        byte bwcode,
        byte bandcode,
        ushort numpkts,
        ushort rxtimeoutsecs,
        uint mcs,
        uint nss,
        ushort freq,
        byte pkttype,
        byte pktbwcode,
        byte ftpgdatatype,
        byte enable,
        byte cbstate,
        byte rate,
        byte ratebw,
        byte[] chainmasks,
        byte wifi_standard,
        byte txchmask,
        out byte status,
        out byte rxchmaskRet,
        out byte bwcodeRet,
        out ushort crcchkcnt,
        out ushort crcpasscnt,
        out ushort numpktsRet,
        out ushort rxtimeoutsecsRet,
        out uint mcsRet,
        out ushort freqRet,
        out byte bandcodeRet,
        out byte pkttypeRet,
        out byte pktbwcodeRet)
        {
            byte[] rspbuf = new byte[32];
            Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20035);
//Adding the parameters for the commands
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("numpkts", Convert.ToString(numpkts));
            tlv2AddRspParamQ5("rxtimeoutsecs", Convert.ToString(rxtimeoutsecs));
            tlv2AddRspParamQ5("mcs", Convert.ToString(mcs));
            tlv2AddRspParamQ5("nss", Convert.ToString(nss));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("pkttype", Convert.ToString(pkttype));
            tlv2AddRspParamQ5("pktbwcode", Convert.ToString(pktbwcode));
            tlv2AddRspParamQ5("ftpgdatatype", Convert.ToString(ftpgdatatype));
            tlv2AddRspParamQ5("enable", Convert.ToString(enable));
            tlv2AddRspParamQ5("cbstate", Convert.ToString(cbstate));
            tlv2AddRspParamQ5("rate", Convert.ToString(rate));
            tlv2AddRspParamQ5("ratebw", Convert.ToString(ratebw));
            // chainmasks goes out as given, with no fixed-size copy, so the number of bytes sent
            // is the length of the caller's array. This differs from the other array fields in
            // this file, which always send a fixed byte count.
            rspbuf = Encoding.ASCII.GetBytes("chainmasks");
            phone.FTM_WLAN_TLV2_AddParamQ5(rspbuf, chainmasks);
            tlv2AddRspParamQ5("wifi_standard", Convert.ToString(wifi_standard));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));


            // Sending happens here, so every read below sees this command's response. Reading
            // before this call would not see it.
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            // Values read under the names that were sent come back as separate Ret outputs, so the
            // caller can compare what the device reports with what it asked for. Each conversion
            // throws OverflowException if the value does not fit its type, for example a numpkts
            // above 65535 for a ushort.
            rxchmaskRet = Convert.ToByte(tlv2GetRspParamQ5("rxchmask"));
            bwcodeRet = Convert.ToByte(tlv2GetRspParamQ5("bwcode"));
            // These two counters have no matching input; they exist only in the response.
            crcchkcnt = Convert.ToUInt16(tlv2GetRspParamQ5("crcchkcnt"));
            crcpasscnt = Convert.ToUInt16(tlv2GetRspParamQ5("crcpasscnt"));
            numpktsRet = Convert.ToUInt16(tlv2GetRspParamQ5("numpkts"));
            rxtimeoutsecsRet = Convert.ToUInt16(tlv2GetRspParamQ5("rxtimeoutsecs"));
            // Only some inputs are read back. mcs returns as uint like its input, while nss, rate,
            // enable, txchmask and the others are not read.
            mcsRet = Convert.ToUInt32(tlv2GetRspParamQ5("mcs"));
            freqRet = Convert.ToUInt16(tlv2GetRspParamQ5("freq"));
            bandcodeRet = Convert.ToByte(tlv2GetRspParamQ5("bandcode"));
            pkttypeRet = Convert.ToByte(tlv2GetRspParamQ5("pkttype"));
            pktbwcodeRet = Convert.ToByte(tlv2GetRspParamQ5("pktbwcode"));

            return true;
        }
        /// <summary>
        /// Sends forty-three scalar fields, the raw chainmasks array and two fixed 80-byte uint
        /// arrays as one command, then reads back only status.
        /// </summary>
        public override bool q5_ftpgTx(
        byte phyid,
        byte pkttype,
        byte pktsubtype,
        byte numusers,
        uint mcs,
        byte gi,
        byte bwcode,
        ushort mpdulen,
        uint nss,
        byte ldpc,
        byte stbc,
        byte ampdubit,
        byte rxchmask,
        byte paprdchmask,
        byte dpd_en,
        byte rand,
        byte seed,
        byte payloadword0,
        byte payloadword1,
        ushort ftpgcount,
        byte ftpgdatatype,
        byte payloadsel,
        ushort freq,
        byte pktbwcode,
        byte txchmask,
        byte pkterrtype,
        byte pkterrval,
        byte dynprichn,
        byte afactor,
        byte enable,
        byte cbstate,
        byte rate,
        byte ratebw,
        byte ibfcal_en,
        byte wifi_standard,
        byte[] chainmasks,
        uint schemecodeidxpri80,
        uint dummyruidxpri80,
        uint schemecodeidxsec80,
        uint dummyruidxsec80,
        uint tpcparamsi,
        uint txpwrshared,
        uint txpwrunshared,
        uint[] ftpggentlvparamidx,
        uint[] ftpggentlvparamval,
        ushort loglvlmask,
        out byte status)
        {
            byte[] rspbuf = new byte[32];
            Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            // Opens this method's command. chainmasks and the two parameter arrays are added raw
            // through FTM_WLAN_TLV2_AddParamQ5, and every other input goes through the string
            // helper.
            phone.FTM_WLAN_TLV2_CreateQ5(20037);
//Adding the parameters for the commands
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("pkttype", Convert.ToString(pkttype));
            tlv2AddRspParamQ5("pktsubtype", Convert.ToString(pktsubtype));
            tlv2AddRspParamQ5("numusers", Convert.ToString(numusers));
            tlv2AddRspParamQ5("mcs", Convert.ToString(mcs));
            tlv2AddRspParamQ5("gi", Convert.ToString(gi));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("mpdulen", Convert.ToString(mpdulen));
            tlv2AddRspParamQ5("nss", Convert.ToString(nss));
            tlv2AddRspParamQ5("ldpc", Convert.ToString(ldpc));
            tlv2AddRspParamQ5("stbc", Convert.ToString(stbc));
            tlv2AddRspParamQ5("ampdubit", Convert.ToString(ampdubit));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("paprdchmask", Convert.ToString(paprdchmask));
            tlv2AddRspParamQ5("dpd_en", Convert.ToString(dpd_en));
            tlv2AddRspParamQ5("rand", Convert.ToString(rand));
            tlv2AddRspParamQ5("seed", Convert.ToString(seed));
            tlv2AddRspParamQ5("payloadword0", Convert.ToString(payloadword0));
            tlv2AddRspParamQ5("payloadword1", Convert.ToString(payloadword1));
            tlv2AddRspParamQ5("ftpgcount", Convert.ToString(ftpgcount));
            tlv2AddRspParamQ5("ftpgdatatype", Convert.ToString(ftpgdatatype));
            tlv2AddRspParamQ5("payloadsel", Convert.ToString(payloadsel));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("pktbwcode", Convert.ToString(pktbwcode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("pkterrtype", Convert.ToString(pkterrtype));
            tlv2AddRspParamQ5("pkterrval", Convert.ToString(pkterrval));
            tlv2AddRspParamQ5("dynprichn", Convert.ToString(dynprichn));
            tlv2AddRspParamQ5("afactor", Convert.ToString(afactor));
            tlv2AddRspParamQ5("enable", Convert.ToString(enable));
            tlv2AddRspParamQ5("cbstate", Convert.ToString(cbstate));
            tlv2AddRspParamQ5("rate", Convert.ToString(rate));
            tlv2AddRspParamQ5("ratebw", Convert.ToString(ratebw));
            tlv2AddRspParamQ5("ibfcal_en", Convert.ToString(ibfcal_en));
            tlv2AddRspParamQ5("wifi_standard", Convert.ToString(wifi_standard));
            // As in q5_ftpgRx, chainmasks is sent at whatever length the caller supplies.
            rspbuf = Encoding.ASCII.GetBytes("chainmasks");
            phone.FTM_WLAN_TLV2_AddParamQ5(rspbuf, chainmasks);
            tlv2AddRspParamQ5("schemecodeidxpri80", Convert.ToString(schemecodeidxpri80));
            tlv2AddRspParamQ5("dummyruidxpri80", Convert.ToString(dummyruidxpri80));
            tlv2AddRspParamQ5("schemecodeidxsec80", Convert.ToString(schemecodeidxsec80));
            tlv2AddRspParamQ5("dummyruidxsec80", Convert.ToString(dummyruidxsec80));
            tlv2AddRspParamQ5("tpcparamsi", Convert.ToString(tpcparamsi));
            tlv2AddRspParamQ5("txpwrshared", Convert.ToString(txpwrshared));
            tlv2AddRspParamQ5("txpwrunshared", Convert.ToString(txpwrunshared));
            // 80 bytes is twenty four-byte elements, so ftpggentlvparamidx and ftpggentlvparamval
            // each need at least twenty entries or BlockCopy throws ArgumentException. Entries
            // past the twentieth are not sent.
            byte [] val2 = new byte [ 80];
            rspbuf = Encoding.ASCII.GetBytes("ftpggentlvparamidx");
            System.Buffer.BlockCopy(ftpggentlvparamidx, 0, val2, 0, 80);
            phone.FTM_WLAN_TLV2_AddParamQ5(rspbuf, val2);
            byte [] val3 = new byte [ 80];
            rspbuf = Encoding.ASCII.GetBytes("ftpggentlvparamval");
            System.Buffer.BlockCopy(ftpggentlvparamval, 0, val3, 0, 80);
            phone.FTM_WLAN_TLV2_AddParamQ5(rspbuf, val3);
            tlv2AddRspParamQ5("loglvlmask", Convert.ToString(loglvlmask));


            // Sends the command, so the status read below belongs to this command.
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }
        /// <summary>
        /// Sends phyid and pkttype, then reads a 1024-byte cfr_sample field as 256 uints together
        /// with pktid and status.
        /// </summary>
        public override bool q5_getCfr(
        byte phyid,
        byte pkttype,
        out uint[] cfr_sample,
        out byte pktid,
        out byte status)
        {
            byte[] rspbuf = new byte[32];
            Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20039);
//Adding the parameters for the commands
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("pkttype", Convert.ToString(pkttype));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            
            // 256 four-byte elements exactly fill the 1024-byte buffer. Any bytes the read leaves
            // unwritten stay zero from the clear below, so those samples read as 0.
            cfr_sample= new uint [ 256];
            byte [] cfrBuf = new byte [ 1024];
            System.Array.Clear(cfrBuf, 0, cfrBuf.Length);
            rspbuf = Encoding.ASCII.GetBytes("cfr_sample");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(rspbuf, cfrBuf);
            // Copied in host byte order, as with the array outputs of q5_combCal. On a
            // little-endian host, bytes 10 00 00 00 become the sample value 16.
            System.Buffer.BlockCopy(cfrBuf, 0, cfr_sample, 0, 1024);
            // pktid and status are read by name after the array, and each Convert.ToByte throws
            // OverflowException above 255.
            pktid = Convert.ToByte(tlv2GetRspParamQ5("pktid"));
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }


   }
}
