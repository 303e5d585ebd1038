/*
 * Sends test-mode commands to a wireless device over the QMSL phone link and turns the replies
 * into typed out-values. Each method follows the same three-phase sequence on the shared
 * Phone.PhoneInstance: FTM_WLAN_TLV2_CreateQ5 opens a command with a method-specific opcode, named
 * parameters are appended, and FTM_WLAN_TLV2_CompleteQ5 sends it, after which reply fields are
 * read back by name. Scalars travel as decimal text through the tlv2AddRspParamQ5 and
 * tlv2GetRspParamQ5 helpers of this partial class, while fixed-size arrays are packed into or
 * unpacked from raw byte buffers. None of the methods report the device outcome through their bool
 * result: it always comes back true, and the device's verdict lives in the status out-value.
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
        /// Asks the device for one capture selected by phyid and pkttype and returns 256 unsigned
        /// samples plus the reply's pktid and status. The sample array is always 256 entries long,
        /// whatever the device actually returns.
        /// </summary>
        public override bool q5_getCir(byte phyid, byte pkttype, out uint[] sample, out byte pktid, out byte status)
        {
            // The pending command lives inside this phone object, not in a local handle, so
            // nothing may start another command on the same instance between CreateQ5 and
            // CompleteQ5 or the parameters would be mixed into one request.
            Phone phone = Phone.PhoneInstance;
            byte[] responseParameters = new byte[32];
            // Opens a new command; every method here passes its own distinct opcode, and the reply
            // fields read afterwards are looked up by name within that command's response.
            phone.FTM_WLAN_TLV2_CreateQ5(20041);
            // Byte arguments are converted to plain decimal text, so a phyid of 1 is sent as "1"
            // and a pkttype of 12 as "12".
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("pkttype", Convert.ToString(pkttype));
            // Sends the assembled command; all reply reads below depend on this call having
            // completed first.
            phone.FTM_WLAN_TLV2_CompleteQ5();
            // Output length is fixed at 256 values of 4 bytes each, matching the 1024-byte receive
            // buffer below.
            sample = new uint[256];
            byte[] tempLength_sample = new byte[4 * 256];
            // Zeroing the buffer before the read means any bytes the reply call does not write
            // stay 0, so missing trailing samples come back as 0 rather than leftover data.
            Array.Clear(tempLength_sample, 0, tempLength_sample.Length);
            // The field name is passed as ASCII bytes; Encoding.ASCII.GetBytes adds no terminator,
            // so "sample" becomes exactly 6 bytes.
            responseParameters = System.Text.Encoding.ASCII.GetBytes("sample");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_sample);
            // Copies raw bytes into the uint array in the machine's byte order; on a little-endian
            // host the bytes 0x10 0x00 0x00 0x00 at offset 0 become sample[0] = 16.
            Buffer.BlockCopy(tempLength_sample, 0, sample, 0, 4 * 256);
            // Convert.ToByte throws if the returned value cannot be parsed or exceeds 255, so an
            // unexpected reply surfaces as an exception rather than a false result.
            pktid = Convert.ToByte(tlv2GetRspParamQ5("pktid"));
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            // The result is true on every path that does not throw; callers must inspect status to
            // learn whether the device accepted the request.
            return true;
        }

        /// <summary>
        /// Sends phyid and pkttype and reads back seven scalar reply fields describing one received
        /// packet, including its 16-bit rtt value.
        /// </summary>
        public override bool q5_getRtt(byte phyid, byte pkttype, out byte pktid, out byte bwcode, out byte gi, out uint mcs, out uint nss, out ushort rtt, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20043);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("pkttype", Convert.ToString(pkttype));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            // Reply fields are fetched one by one by name after CompleteQ5; the order of these
            // reads has no effect on the values returned.
            pktid = Convert.ToByte(tlv2GetRspParamQ5("pktid"));
            bwcode = Convert.ToByte(tlv2GetRspParamQ5("bwcode"));
            gi = Convert.ToByte(tlv2GetRspParamQ5("gi"));
            mcs = Convert.ToUInt32(tlv2GetRspParamQ5("mcs"));
            nss = Convert.ToUInt32(tlv2GetRspParamQ5("nss"));
            // rtt goes through Convert.ToUInt16, so a reply above 65535 throws an
            // OverflowException instead of being truncated.
            rtt = Convert.ToUInt16(tlv2GetRspParamQ5("rtt"));
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Sends eleven scalar settings and returns only the device status byte; bool result is
        /// always true when no exception occurs.
        /// </summary>
        public override bool q5_initMac(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            // Same parameter set and status-only reply as q5_loadBdf, but with a different opcode,
            // so the two commands are told apart solely by this number.
            phone.FTM_WLAN_TLV2_CreateQ5(20045);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            // Status is the only reply field read; anything else the device returns for this
            // command is ignored.
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Like q5_initMac but adds adcosridx and dacosridx and moves the two chain masks to the
        /// end of the parameter list; it uses its own opcode.
        /// </summary>
        public override bool q5_initMac2(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, byte txchmask, byte rxchmask, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20047);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            // Chain masks are sent as decimal text of the byte, so a mask of binary 0011 goes out
            // as "3".
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Sends a large calibration request whose two tone tables are sent as packed binary arrays
        /// while every other argument goes as decimal text, then reads back status and
        /// numgainscaled.
        /// </summary>
        public override bool q5_iterCalMultitone(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, uint numtxgains,
            byte txchmask, byte rxchmask, byte use_cosim_setting, byte chain, byte homechain, byte verbose, byte dtim, byte dbs, byte combine, byte iqiter, byte cliter, byte clloc, ushort isruncaltx,
            short[] caltonelist, short[] playbacktones, byte playbacklen, byte dbstep, byte calmode, out byte status, out byte numgainscaled)
        {
            Phone phone = Phone.PhoneInstance;
            byte[] responseParameters = new byte[32];

            // Opens the multitone calibration command; everything added up to CompleteQ5 below
            // belongs to this single request.
            phone.FTM_WLAN_TLV2_CreateQ5(20051);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            tlv2AddRspParamQ5("userparm5", Convert.ToString(userparm5));
            tlv2AddRspParamQ5("userparm6", Convert.ToString(userparm6));
            tlv2AddRspParamQ5("userparm7", Convert.ToString(userparm7));
            tlv2AddRspParamQ5("userparm8", Convert.ToString(userparm8));
            tlv2AddRspParamQ5("numtxgains", Convert.ToString(numtxgains));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("use_cosim_setting", Convert.ToString(use_cosim_setting));
            tlv2AddRspParamQ5("chain", Convert.ToString(chain));
            tlv2AddRspParamQ5("homechain", Convert.ToString(homechain));
            tlv2AddRspParamQ5("verbose", Convert.ToString(verbose));
            tlv2AddRspParamQ5("dtim", Convert.ToString(dtim));
            tlv2AddRspParamQ5("dbs", Convert.ToString(dbs));
            tlv2AddRspParamQ5("combine", Convert.ToString(combine));
            tlv2AddRspParamQ5("iqiter", Convert.ToString(iqiter));
            tlv2AddRspParamQ5("cliter", Convert.ToString(cliter));
            tlv2AddRspParamQ5("clloc", Convert.ToString(clloc));
            tlv2AddRspParamQ5("isruncaltx", Convert.ToString(isruncaltx));

            // Each tone table is sent as exactly 16 signed 16-bit values, 32 bytes, regardless of
            // the caller array's length.
            byte[] tempLength_caltonelist = new byte[2 * 16];
            responseParameters = System.Text.Encoding.ASCII.GetBytes("caltonelist");
            // Buffer.BlockCopy takes the first 32 bytes of caltonelist; an array shorter than 16
            // elements makes it throw ArgumentException and a null array throws
            // ArgumentNullException, while elements past index 15 are silently dropped. On a
            // little-endian host a first tone of -8 is packed as 0xF8 0xFF.
            Buffer.BlockCopy(caltonelist, 0, tempLength_caltonelist, 0, 2 * 16);
            // Arrays bypass the text helper and go through FTM_WLAN_TLV2_AddParamQ5 with the name
            // bytes and the raw 32-byte payload.
            phone.FTM_WLAN_TLV2_AddParamQ5(responseParameters, tempLength_caltonelist);
            byte[] tempLength_playbacktones = new byte[2 * 16];
            responseParameters = System.Text.Encoding.ASCII.GetBytes("playbacktones");
            Buffer.BlockCopy(playbacktones, 0, tempLength_playbacktones, 0, 2 * 16);
            phone.FTM_WLAN_TLV2_AddParamQ5(responseParameters, tempLength_playbacktones);
            // playbacklen is sent independently of the playbacktones array, which is always 16
            // entries; nothing here checks that the two agree.
            tlv2AddRspParamQ5("playbacklen", Convert.ToString(playbacklen));
            tlv2AddRspParamQ5("dbstep", Convert.ToString(dbstep));
            tlv2AddRspParamQ5("calmode", Convert.ToString(calmode));
            // Sends the request; status and numgainscaled can only be read once this returns.
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            // numgainscaled is parsed as a byte, so a reply value above 255 throws an
            // OverflowException.
            numgainscaled = Convert.ToByte(tlv2GetRspParamQ5("numgainscaled"));
            return true;
        }

        /// <summary>
        /// Sends the combined calibration request, with the same two 16-entry tone tables as
        /// q5_iterCalMultitone, then unpacks thirteen fixed-size int arrays and a status byte from
        /// the reply. Eleven arrays have 16 entries and the rxiqcorr real and imaginary arrays have
        /// 25.
        /// </summary>
        public override bool q5_iterCombCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte chcal, byte toneidx, byte cliter, byte iqiter, byte firstcaltone, byte homechain,
            uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, uint numtxgains,
            ushort isruncaltx, short[] caltonelist, short[] playbacktones, byte dtim, byte chain, byte verbose, byte dbs, byte combine, byte clloc, byte playbacklen, byte dbstep, byte calmode,
            out int[] txiqcorr_real, out int[] txiqcorr_imag, out int[] rxiqcorr_real, out int[] rxiqcorr_imag, out int[] trxgainpair_txgainidx,
            out int[] trxgainpair_txdacgain, out int[] trxgainpair_rxgainidx, out int[] clcorr_real, out int[] clcorr_imag, out int[] prevresults_magtx,
            out int[] prevresults_magrx, out int[] prevresults_phasetx, out int[] prevresults_phaserx, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            byte[] responseParameters = new byte[32];

            phone.FTM_WLAN_TLV2_CreateQ5(20053);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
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
            tlv2AddRspParamQ5("cliter", Convert.ToString(cliter));
            tlv2AddRspParamQ5("iqiter", Convert.ToString(iqiter));
            tlv2AddRspParamQ5("firstcaltone", Convert.ToString(firstcaltone));
            tlv2AddRspParamQ5("homechain", Convert.ToString(homechain));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            tlv2AddRspParamQ5("userparm5", Convert.ToString(userparm5));
            tlv2AddRspParamQ5("userparm6", Convert.ToString(userparm6));
            tlv2AddRspParamQ5("userparm7", Convert.ToString(userparm7));
            tlv2AddRspParamQ5("userparm8", Convert.ToString(userparm8));
            tlv2AddRspParamQ5("numtxgains", Convert.ToString(numtxgains));
            tlv2AddRspParamQ5("isruncaltx", Convert.ToString(isruncaltx));
            // Tone tables are packed exactly as in q5_iterCalMultitone: the first 16 shorts, 32
            // bytes, with the same length and null exceptions from Buffer.BlockCopy.
            byte[] tempLength_caltonelist = new byte[2 * 16];
            responseParameters = System.Text.Encoding.ASCII.GetBytes("caltonelist");
            Buffer.BlockCopy(caltonelist, 0, tempLength_caltonelist, 0, 2 * 16);
            phone.FTM_WLAN_TLV2_AddParamQ5(responseParameters, tempLength_caltonelist);
            byte[] tempLength_playbacktones = new byte[2 * 16];
            responseParameters = System.Text.Encoding.ASCII.GetBytes("playbacktones");
            Buffer.BlockCopy(playbacktones, 0, tempLength_playbacktones, 0, 2 * 16);
            phone.FTM_WLAN_TLV2_AddParamQ5(responseParameters, tempLength_playbacktones);
            // The scalar settings after the arrays are still text parameters of the same command,
            // since CompleteQ5 has not been called yet.
            tlv2AddRspParamQ5("dtim", Convert.ToString(dtim));
            tlv2AddRspParamQ5("chain", Convert.ToString(chain));
            tlv2AddRspParamQ5("verbose", Convert.ToString(verbose));
            tlv2AddRspParamQ5("dbs", Convert.ToString(dbs));
            tlv2AddRspParamQ5("combine", Convert.ToString(combine));
            tlv2AddRspParamQ5("clloc", Convert.ToString(clloc));
            tlv2AddRspParamQ5("playbacklen", Convert.ToString(playbacklen));
            tlv2AddRspParamQ5("dbstep", Convert.ToString(dbstep));
            tlv2AddRspParamQ5("calmode", Convert.ToString(calmode));
            // After sending, every array field is read with the same pattern: allocate the output,
            // zero a byte buffer of 4 bytes per entry, fetch by ASCII name, then BlockCopy into
            // the int array in host byte order.
            phone.FTM_WLAN_TLV2_CompleteQ5();
            // A 16-entry int array needs 4 * 16 = 64 bytes, which is the size of the buffer passed
            // to the reply call just below.
            txiqcorr_real = new int[16];
            byte[] tempLength_txiqcorr_real = new byte[4 * 16];
            Array.Clear(tempLength_txiqcorr_real, 0, tempLength_txiqcorr_real.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("txiqcorr_real");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_txiqcorr_real);
            Buffer.BlockCopy(tempLength_txiqcorr_real, 0, txiqcorr_real, 0, 4 * 16);
            txiqcorr_imag = new int[16];
            byte[] tempLength_txiqcorr_imag = new byte[4 * 16];
            Array.Clear(tempLength_txiqcorr_imag, 0, tempLength_txiqcorr_imag.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("txiqcorr_imag");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_txiqcorr_imag);
            Buffer.BlockCopy(tempLength_txiqcorr_imag, 0, txiqcorr_imag, 0, 4 * 16);
            // The rxiqcorr arrays hold 25 entries, so their buffers are 4 * 25 = 100 bytes;
            // changing one size without the other makes BlockCopy throw or leave entries at 0.
            rxiqcorr_real = new int[25];
            byte[] tempLength_rxiqcorr_real = new byte[4 * 25];
            Array.Clear(tempLength_rxiqcorr_real, 0, tempLength_rxiqcorr_real.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("rxiqcorr_real");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_rxiqcorr_real);
            Buffer.BlockCopy(tempLength_rxiqcorr_real, 0, rxiqcorr_real, 0, 4 * 25);
            rxiqcorr_imag = new int[25];
            byte[] tempLength_rxiqcorr_imag = new byte[4 * 25];
            Array.Clear(tempLength_rxiqcorr_imag, 0, tempLength_rxiqcorr_imag.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("rxiqcorr_imag");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_rxiqcorr_imag);
            Buffer.BlockCopy(tempLength_rxiqcorr_imag, 0, rxiqcorr_imag, 0, 4 * 25);
            // The three trxgainpair arrays are separate fields of the reply, each read into its
            // own 16-entry int array; entry i of each is not checked for consistency here.
            trxgainpair_txgainidx = new int[16];
            byte[] tempLength_trxgainpair_txgainidx = new byte[4 * 16];
            Array.Clear(tempLength_trxgainpair_txgainidx, 0, tempLength_trxgainpair_txgainidx.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("trxgainpair_txgainidx");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_trxgainpair_txgainidx);
            Buffer.BlockCopy(tempLength_trxgainpair_txgainidx, 0, trxgainpair_txgainidx, 0, 4 * 16);
            trxgainpair_txdacgain = new int[16];
            byte[] tempLength_trxgainpair_txdacgain = new byte[4 * 16];
            Array.Clear(tempLength_trxgainpair_txdacgain, 0, tempLength_trxgainpair_txdacgain.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("trxgainpair_txdacgain");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_trxgainpair_txdacgain);
            Buffer.BlockCopy(tempLength_trxgainpair_txdacgain, 0, trxgainpair_txdacgain, 0, 4 * 16);
            trxgainpair_rxgainidx = new int[16];
            byte[] tempLength_trxgainpair_rxgainidx = new byte[4 * 16];
            Array.Clear(tempLength_trxgainpair_rxgainidx, 0, tempLength_trxgainpair_rxgainidx.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("trxgainpair_rxgainidx");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_trxgainpair_rxgainidx);
            Buffer.BlockCopy(tempLength_trxgainpair_rxgainidx, 0, trxgainpair_rxgainidx, 0, 4 * 16);
            clcorr_real = new int[16];
            byte[] tempLength_clcorr_real = new byte[4 * 16];
            Array.Clear(tempLength_clcorr_real, 0, tempLength_clcorr_real.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("clcorr_real");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_clcorr_real);
            Buffer.BlockCopy(tempLength_clcorr_real, 0, clcorr_real, 0, 4 * 16);
            clcorr_imag = new int[16];
            byte[] tempLength_clcorr_imag = new byte[4 * 16];
            Array.Clear(tempLength_clcorr_imag, 0, tempLength_clcorr_imag.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("clcorr_imag");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_clcorr_imag);
            Buffer.BlockCopy(tempLength_clcorr_imag, 0, clcorr_imag, 0, 4 * 16);
            prevresults_magtx = new int[16];
            byte[] tempLength_prevresults_magtx = new byte[4 * 16];
            Array.Clear(tempLength_prevresults_magtx, 0, tempLength_prevresults_magtx.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("prevresults_magtx");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_prevresults_magtx);
            Buffer.BlockCopy(tempLength_prevresults_magtx, 0, prevresults_magtx, 0, 4 * 16);
            prevresults_magrx = new int[16];
            byte[] tempLength_prevresults_magrx = new byte[4 * 16];
            Array.Clear(tempLength_prevresults_magrx, 0, tempLength_prevresults_magrx.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("prevresults_magrx");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_prevresults_magrx);
            Buffer.BlockCopy(tempLength_prevresults_magrx, 0, prevresults_magrx, 0, 4 * 16);
            prevresults_phasetx = new int[16];
            byte[] tempLength_prevresults_phasetx = new byte[4 * 16];
            Array.Clear(tempLength_prevresults_phasetx, 0, tempLength_prevresults_phasetx.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("prevresults_phasetx");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_prevresults_phasetx);
            Buffer.BlockCopy(tempLength_prevresults_phasetx, 0, prevresults_phasetx, 0, 4 * 16);
            prevresults_phaserx = new int[16];
            byte[] tempLength_prevresults_phaserx = new byte[4 * 16];
            Array.Clear(tempLength_prevresults_phaserx, 0, tempLength_prevresults_phaserx.Length);
            responseParameters = System.Text.Encoding.ASCII.GetBytes("prevresults_phaserx");
            phone.FTM_WLAN_TLV2_GetRspParamQ5(responseParameters, tempLength_prevresults_phaserx);
            Buffer.BlockCopy(tempLength_prevresults_phaserx, 0, prevresults_phaserx, 0, 4 * 16);
            // Status is read last, after all arrays; arrays are returned even when status reports
            // a device failure, so callers must check status before trusting them.
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Same eleven text parameters and status-only reply as q5_initMac; only the opcode
        /// differs.
        /// </summary>
        public override bool q5_loadBdf(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20055);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Sends peak-detector calibration settings as text parameters, placing userparm1 and
        /// userparm2 right after freq, and returns the status byte.
        /// </summary>
        public override bool q5_pkDetCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20057);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            // uint parameters are sent as unsigned decimal text, so 4294967295 goes out as
            // "4294967295" with no sign or hex prefix.
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Sends AGC programming settings including two band centre frequencies and returns three
        /// byte reply fields: status, miscflags and userparmagc3.
        /// </summary>
        public override bool q5_progAgc(byte phyid, byte bandcode, byte bwcode, byte chainmask, byte concmode, byte phymode, byte dynprichan, byte userparmagc1, ushort freq, ushort band_center_freq1, ushort band_center_freq2, ushort userparmagc2, out byte status, out byte miscflags, out byte userparmagc3)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20059);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("chainmask", Convert.ToString(chainmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("phymode", Convert.ToString(phymode));
            tlv2AddRspParamQ5("dynprichan", Convert.ToString(dynprichan));
            tlv2AddRspParamQ5("userparmagc1", Convert.ToString(userparmagc1));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("band_center_freq1", Convert.ToString(band_center_freq1));
            tlv2AddRspParamQ5("band_center_freq2", Convert.ToString(band_center_freq2));
            tlv2AddRspParamQ5("userparmagc2", Convert.ToString(userparmagc2));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            // Each of the three reply bytes is parsed separately; an out-of-range value in any of
            // them throws and the later ones are not read.
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            miscflags = Convert.ToByte(tlv2GetRspParamQ5("miscflags"));
            userparmagc3 = Convert.ToByte(tlv2GetRspParamQ5("userparmagc3"));
            return true;
        }

        /// <summary>
        /// Sends only the band, frequency, bandwidth, both chain masks and concmode, and returns
        /// the status byte.
        /// </summary>
        public override bool q5_progChMask(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20061);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Sends channel and frequency settings, including both band centre frequencies and two
        /// channel indexes, and returns the status byte.
        /// </summary>
        public override bool q5_progDeltaSlope(byte phyid, byte bandcode, byte bwcode, byte concmode, ushort freq, ushort band_center_freq1, ushort band_center_freq2, byte chanidx, byte dynprichan, byte phymode,
            byte chanidxext, byte txchmask, byte rxchmask, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20063);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("band_center_freq1", Convert.ToString(band_center_freq1));
            tlv2AddRspParamQ5("band_center_freq2", Convert.ToString(band_center_freq2));
            tlv2AddRspParamQ5("chanidx", Convert.ToString(chanidx));
            tlv2AddRspParamQ5("dynprichan", Convert.ToString(dynprichan));
            tlv2AddRspParamQ5("phymode", Convert.ToString(phymode));
            tlv2AddRspParamQ5("chanidxext", Convert.ToString(chanidxext));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Adds femsetting to the common channel parameter set and returns status plus miscflags.
        /// </summary>
        public override bool q5_progFem(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte femsetting, out byte status, out byte miscflags)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20065);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("femsetting", Convert.ToString(femsetting));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            // miscflags is returned raw as one byte; this code does not interpret any of its bits.
            miscflags = Convert.ToByte(tlv2GetRspParamQ5("miscflags"));
            return true;
        }

        /// <summary>
        /// Sends the channel parameters plus femsetting, initblidx, col and numcol, and returns
        /// status and miscflags like q5_progFem.
        /// </summary>
        public override bool q5_progFreqDepIni(byte phyid, byte bandcode, ushort freq, uint userparm1, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte femsetting, byte initblidx,
            byte col, byte numcol, out byte status, out byte miscflags)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20067);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("femsetting", Convert.ToString(femsetting));
            // initblidx, col and numcol are forwarded as decimal text without any range or
            // consistency check here; any validation happens on the device side.
            tlv2AddRspParamQ5("initblidx", Convert.ToString(initblidx));
            tlv2AddRspParamQ5("col", Convert.ToString(col));
            tlv2AddRspParamQ5("numcol", Convert.ToString(numcol));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            miscflags = Convert.ToByte(tlv2GetRspParamQ5("miscflags"));
            return true;
        }
    }
}
