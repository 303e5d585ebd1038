/*
 * Sends Q5 TLV2 factory-test commands to a WLAN device through the instance returned by
 * Phone.PhoneInstance, one method per command. Each method follows the same order.
 * FTM_WLAN_TLV2_CreateQ5 opens a command with its code. Scalar inputs are then attached through
 * tlv2AddRspParamQ5 as decimal strings, and array inputs through FTM_WLAN_TLV2_AddParamQ5 as raw
 * byte blocks keyed by their ASCII name. FTM_WLAN_TLV2_CompleteQ5 sends the command, and only then
 * are reply fields read by name into out parameters. Every method returns true whatever the device
 * reports, so any status byte or other outcome reaches the caller only through the out values.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    using System;
    using QC.QMSLPhone;
    public partial class DUT_QC6180 : DutCommon, IWlanOTPFields, IWlanOTPStream, IWlanDut, IWlanReg, IWlanRxCal, IWlanTxCal, IWlanNVMemAccess
    {
        /// <summary>
        /// Sends the debug bitmap, a flags word and four user bitmaps as one command, then reports
        /// the device's status byte. A true return says nothing about success; callers must check
        /// status.
        /// </summary>
        public override bool q5_setCntrls(uint dbgbitmap, uint flags, uint userbitmap1, uint userbitmap2, uint userbitmap3, uint userbitmap4, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            // The code passed here selects the Q5 operation. Each parameter added afterwards
            // belongs to this pending command until FTM_WLAN_TLV2_CompleteQ5 sends it, so adds
            // must stay between these two calls.
            phone.FTM_WLAN_TLV2_CreateQ5(0x4e7f);
            // Scalars travel as decimal text from Convert.ToString, not as raw bytes. For example,
            // a dbgbitmap of 4294967295 goes out as the ten-character string "4294967295".
            this.tlv2AddRspParamQ5("dbgbitmap", Convert.ToString(dbgbitmap));
            this.tlv2AddRspParamQ5("flags", Convert.ToString(flags));
            this.tlv2AddRspParamQ5("userbitmap1", Convert.ToString(userbitmap1));
            this.tlv2AddRspParamQ5("userbitmap2", Convert.ToString(userbitmap2));
            this.tlv2AddRspParamQ5("userbitmap3", Convert.ToString(userbitmap3));
            this.tlv2AddRspParamQ5("userbitmap4", Convert.ToString(userbitmap4));
            // The response reads that follow must stay after this call, because the reply belongs
            // to the command sent here.
            phone.FTM_WLAN_TLV2_CompleteQ5();
            // Convert.ToByte throws OverflowException for a reported value above 255 and
            // FormatException for non-numeric text. A null result becomes 0, which looks the same
            // as a genuine zero status.
            status = Convert.ToByte(this.tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Sends the phy id, band code, transmit and receive chain masks, two user words and the
        /// concurrency and low-power mode bytes as one command, then returns the device's status
        /// byte.
        /// </summary>
        public override bool q5_setMode(byte phyid, byte bandcode, byte txchmask, byte rxchmask, uint userparm1, uint userparm2, byte concmode, byte lpmode, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            // Uses a different command code from q5_setCntrls but the same create, add, complete,
            // read sequence. Only the code and the set of named fields distinguish one operation
            // from another.
            phone.FTM_WLAN_TLV2_CreateQ5(20097);
            this.tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            this.tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            this.tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            this.tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            this.tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            this.tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            this.tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            this.tlv2AddRspParamQ5("lpmode", Convert.ToString(lpmode));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(this.tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Sends the phy, band and frequency together with the bandwidth code and the two
        /// oversampling indexes, then reads back only the status byte.
        /// </summary>
        public override bool q5_setPhyClk(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20099);
            this.tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            this.tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            // freq is a ushort, so any value from 0 to 65535 is accepted here and sent as its
            // decimal text without range checking.
            this.tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            this.tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            this.tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            this.tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            this.tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(this.tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Sends the full transmit power control setup, twenty-four fields in all, and reads back
        /// both status and miscflags from the same reply.
        /// </summary>
        public override bool q5_setTPC(byte phyid, byte bandcode, ushort freq, int tempcomp, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte gainidx, sbyte dacgain, byte pacfg, sbyte pdetattn, byte clpcmode, byte glutupdate, byte plutupdate, byte phymode, ushort band_center_freq1, ushort band_center_freq2, uint chanmaxregpower, uint chanantennamax, uint flags, ushort txpower, ushort userparmagc2, uint tpscale, out byte status, out byte miscflags)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20101);
            this.tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            this.tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            this.tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            // tempcomp is a signed int, and dacgain and pdetattn below are sbytes. Negative values
            // are therefore formatted with a leading minus sign; for example, a dacgain of -8 is
            // sent as "-8".
            this.tlv2AddRspParamQ5("tempcomp", Convert.ToString(tempcomp));
            this.tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            this.tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            this.tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            this.tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            this.tlv2AddRspParamQ5("gainidx", Convert.ToString(gainidx));
            this.tlv2AddRspParamQ5("dacgain", Convert.ToString(dacgain));
            this.tlv2AddRspParamQ5("pacfg", Convert.ToString(pacfg));
            this.tlv2AddRspParamQ5("pdetattn", Convert.ToString(pdetattn));
            this.tlv2AddRspParamQ5("clpcmode", Convert.ToString(clpcmode));
            this.tlv2AddRspParamQ5("glutupdate", Convert.ToString(glutupdate));
            this.tlv2AddRspParamQ5("plutupdate", Convert.ToString(plutupdate));
            this.tlv2AddRspParamQ5("phymode", Convert.ToString(phymode));
            // The two band centre frequencies are ushorts and go out as separate decimal fields
            // after phymode.
            this.tlv2AddRspParamQ5("band_center_freq1", Convert.ToString(band_center_freq1));
            this.tlv2AddRspParamQ5("band_center_freq2", Convert.ToString(band_center_freq2));
            this.tlv2AddRspParamQ5("chanmaxregpower", Convert.ToString(chanmaxregpower));
            this.tlv2AddRspParamQ5("chanantennamax", Convert.ToString(chanantennamax));
            this.tlv2AddRspParamQ5("flags", Convert.ToString(flags));
            this.tlv2AddRspParamQ5("txpower", Convert.ToString(txpower));
            this.tlv2AddRspParamQ5("userparmagc2", Convert.ToString(userparmagc2));
            this.tlv2AddRspParamQ5("tpscale", Convert.ToString(tpscale));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(this.tlv2GetRspParamQ5("status"));
            // miscflags comes from the same completed reply as status. It is read second, and the
            // same Convert.ToByte limits apply to it: above 255 throws, and null becomes 0.
            miscflags = Convert.ToByte(this.tlv2GetRspParamQ5("miscflags"));
            return true;
        }
        /// <summary>
        /// Sends the carrier-leak calibration request and returns only the status byte. Its
        /// parameter list and field names are identical to q5_txIqCal; only the command code below
        /// differs.
        /// </summary>
        public override bool q5_txClCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            // Keep this code distinct from q5_txIqCal's. With identical fields, the code is the
            // only thing that tells the device which calibration to run.
            phone.FTM_WLAN_TLV2_CreateQ5(20103);
            this.tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            this.tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            this.tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            this.tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            this.tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            this.tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            this.tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            this.tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            this.tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            this.tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            this.tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(this.tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Sends the IQ calibration request with the same eleven fields as q5_txClCal and returns
        /// the status byte.
        /// </summary>
        public override bool q5_txIqCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20105);
            this.tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            this.tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            this.tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            this.tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            this.tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            this.tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            this.tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            this.tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            this.tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            this.tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            this.tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(this.tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Sends a reset request for one phy id with two user words, the smallest parameter set in
        /// this class, and returns the status byte.
        /// </summary>
        public override bool q5_warmReset(byte phyid, uint userparm1, uint userparm2, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20107);
            this.tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            this.tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            this.tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(this.tlv2GetRspParamQ5("status"));
            return true;
        }
        /// <summary>
        /// Runs a power control calibration. It sends twenty-four scalars plus a measured-power
        /// array, then reads three scalars, four calibration data blocks with their offsets and
        /// lengths, frequency lists, chain masks and per-point arrays for 2G and 5G. All output
        /// buffers are fixed-size, whatever the counts the device reports.
        /// </summary>
        public override bool q5_TpcCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte gainidx, byte calpts, sbyte pdetattn, byte calmode, byte clpcmode, byte glutupdate, byte plutupdate, byte nummeasuredpwr, int tempcomp, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, short[] measuredpwr, out byte status, out byte miscflags, out byte numchain, out byte[] caldata2g, out ushort caldata2goffset, out ushort caldata2glength, out byte[] caldata5g, out ushort caldata5goffset, out ushort caldata5glength, out byte[] caldata2g_clpc, out ushort caldata2goffset_clpc, out ushort caldata2glength_clpc, out byte[] caldata5g_clpc, out ushort caldata5goffset_clpc, out ushort caldata5glength_clpc, out byte numfreq2g, out byte[] freq2g, out byte numfreq5g, out byte[] freq5g, out byte[] chainmasks, out byte numcalpt2g, out byte numcalpt5g, out short[] tgtpwr2g, out byte[] calpt2g, out byte[] txgains2g, out byte[] dacgains2g, out byte[] pacfg2g, out short[] tgtpwr5g, out byte[] calpt5g, out byte[] txgains5g, out byte[] dacgains5g, out byte[] pacfg5g)
        {
            Phone phone = Phone.PhoneInstance;
            // series holds the ASCII name key for each array parameter. It is reassigned before
            // every add or read that uses it.
            byte[] series = new byte[0x20];
            phone.FTM_WLAN_TLV2_CreateQ5(20109);
            this.tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            this.tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            this.tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            this.tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            this.tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            this.tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            this.tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            this.tlv2AddRspParamQ5("gainidx", Convert.ToString(gainidx));
            this.tlv2AddRspParamQ5("calpts", Convert.ToString(calpts));
            this.tlv2AddRspParamQ5("pdetattn", Convert.ToString(pdetattn));
            this.tlv2AddRspParamQ5("calmode", Convert.ToString(calmode));
            this.tlv2AddRspParamQ5("clpcmode", Convert.ToString(clpcmode));
            this.tlv2AddRspParamQ5("glutupdate", Convert.ToString(glutupdate));
            this.tlv2AddRspParamQ5("plutupdate", Convert.ToString(plutupdate));
            this.tlv2AddRspParamQ5("nummeasuredpwr", Convert.ToString(nummeasuredpwr));
            this.tlv2AddRspParamQ5("tempcomp", Convert.ToString(tempcomp));
            this.tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            this.tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            this.tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            this.tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            this.tlv2AddRspParamQ5("userparm5", Convert.ToString(userparm5));
            this.tlv2AddRspParamQ5("userparm6", Convert.ToString(userparm6));
            this.tlv2AddRspParamQ5("userparm7", Convert.ToString(userparm7));
            this.tlv2AddRspParamQ5("userparm8", Convert.ToString(userparm8));
            // The measured-power block is always 0x400 bytes, which is 512 shorts, regardless of
            // nummeasuredpwr. With nummeasuredpwr of 4, the caller must still pass at least 512
            // elements. Buffer.BlockCopy throws ArgumentException for a shorter array and
            // ArgumentNullException for null.
            byte[] param = new byte[0x400];
            // Encoding.ASCII.GetBytes returns only the name's characters, with no terminating zero
            // appended.
            series = System.Text.Encoding.ASCII.GetBytes("measuredpwr".ToString());
            // BlockCopy copies the shorts' in-memory bytes, so the device receives them in the
            // host's native byte order. On a little-endian host, a value of 16 goes out as 0x10
            // followed by 0x00.
            System.Buffer.BlockCopy(measuredpwr, 0, param, 0, 0x400);
            phone.FTM_WLAN_TLV2_AddParamQ5(series, param);
            phone.FTM_WLAN_TLV2_CompleteQ5();
            // Reply reads start only after CompleteQ5. The three leading scalars are read by name
            // before the array blocks.
            status = Convert.ToByte(this.tlv2GetRspParamQ5("status"));
            miscflags = Convert.ToByte(this.tlv2GetRspParamQ5("miscflags"));
            numchain = Convert.ToByte(this.tlv2GetRspParamQ5("numchain"));
            // The 2G calibration block is received into a fixed 256-byte buffer. The offset and
            // length that follow are read as separate scalars, and the buffer size does not depend
            // on them.
            caldata2g = new byte[0x100];
            series = System.Text.Encoding.ASCII.GetBytes("caldata2g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, caldata2g);
            caldata2goffset = Convert.ToUInt16(this.tlv2GetRspParamQ5("caldata2goffset"));
            caldata2glength = Convert.ToUInt16(this.tlv2GetRspParamQ5("caldata2glength"));
            // The 5G block uses a 512-byte buffer, twice the 2G size. Its offset and length are
            // again separate ushort fields.
            caldata5g = new byte[0x200];
            series = System.Text.Encoding.ASCII.GetBytes("caldata5g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, caldata5g);
            caldata5goffset = Convert.ToUInt16(this.tlv2GetRspParamQ5("caldata5goffset"));
            caldata5glength = Convert.ToUInt16(this.tlv2GetRspParamQ5("caldata5glength"));
            // The closed-loop variants mirror the open-loop sizes: 256 bytes for 2G and 512 bytes
            // for 5G.
            caldata2g_clpc = new byte[0x100];
            series = System.Text.Encoding.ASCII.GetBytes("caldata2g_clpc".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, caldata2g_clpc);
            caldata2goffset_clpc = Convert.ToUInt16(this.tlv2GetRspParamQ5("caldata2goffset_clpc"));
            caldata2glength_clpc = Convert.ToUInt16(this.tlv2GetRspParamQ5("caldata2glength_clpc"));
            caldata5g_clpc = new byte[0x200];
            series = System.Text.Encoding.ASCII.GetBytes("caldata5g_clpc".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, caldata5g_clpc);
            // Convert.ToUInt16 throws OverflowException for a reported value above 65535 or below
            // zero.
            caldata5goffset_clpc = Convert.ToUInt16(this.tlv2GetRspParamQ5("caldata5goffset_clpc"));
            caldata5glength_clpc = Convert.ToUInt16(this.tlv2GetRspParamQ5("caldata5glength_clpc"));
            // numfreq2g is read separately from the freq2g buffer, which stays 14 bytes whatever
            // count the device reports.
            numfreq2g = Convert.ToByte(this.tlv2GetRspParamQ5("numfreq2g"));
            freq2g = new byte[0x0e];
            series = System.Text.Encoding.ASCII.GetBytes("freq2g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, freq2g);
            numfreq5g = Convert.ToByte(this.tlv2GetRspParamQ5("numfreq5g"));
            // The 5G frequency list gets a 32-byte buffer, independent of numfreq5g.
            freq5g = new byte[0x20];
            series = System.Text.Encoding.ASCII.GetBytes("freq5g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, freq5g);
            // chainmasks is a fixed four-byte buffer.
            chainmasks = new byte[4];
            series = System.Text.Encoding.ASCII.GetBytes("chainmasks".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, chainmasks);
            numcalpt2g = Convert.ToByte(this.tlv2GetRspParamQ5("numcalpt2g"));
            numcalpt5g = Convert.ToByte(this.tlv2GetRspParamQ5("numcalpt5g"));
            // The 13 target-power shorts need 26 bytes (0x1a). They are received into a byte
            // buffer and then reinterpreted by BlockCopy in host byte order. On a little-endian
            // host, bytes 0x10 and 0x00 become the short 16.
            tgtpwr2g = new short[13];
            byte[] buffer8 = new byte[0x1a];
            Array.Clear(buffer8, 0, buffer8.Length);
            series = System.Text.Encoding.ASCII.GetBytes("tgtpwr2g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, buffer8);
            Buffer.BlockCopy(buffer8, 0, tgtpwr2g, 0, 0x1a);
            // The remaining 2G per-point arrays are each sized to the same 13 entries as tgtpwr2g
            // and are filled directly as bytes, with no conversion.
            calpt2g = new byte[13];
            series = System.Text.Encoding.ASCII.GetBytes("calpt2g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, calpt2g);
            txgains2g = new byte[13];
            series = System.Text.Encoding.ASCII.GetBytes("txgains2g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, txgains2g);
            dacgains2g = new byte[13];
            series = System.Text.Encoding.ASCII.GetBytes("dacgains2g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, dacgains2g);
            pacfg2g = new byte[13];
            series = System.Text.Encoding.ASCII.GetBytes("pacfg2g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, pacfg2g);
            // The 5G target powers repeat the 2G handling: a 26-byte receive buffer reinterpreted
            // as 13 shorts.
            tgtpwr5g = new short[13];
            byte[] buffer9 = new byte[0x1a];
            Array.Clear(buffer9, 0, buffer9.Length);
            series = System.Text.Encoding.ASCII.GetBytes("tgtpwr5g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, buffer9);
            Buffer.BlockCopy(buffer9, 0, tgtpwr5g, 0, 0x1a);
            // The 5G per-point byte arrays are also fixed at 13 entries each and filled directly.
            calpt5g = new byte[13];
            series = System.Text.Encoding.ASCII.GetBytes("calpt5g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, calpt5g);
            txgains5g = new byte[13];
            series = System.Text.Encoding.ASCII.GetBytes("txgains5g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, txgains5g);
            dacgains5g = new byte[13];
            series = System.Text.Encoding.ASCII.GetBytes("dacgains5g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, dacgains5g);
            pacfg5g = new byte[13];
            series = System.Text.Encoding.ASCII.GetBytes("pacfg5g".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, pacfg5g);
            return true;
        }

        /// <summary>
        /// Runs noise-floor calibration with a fixed value and an iteration count. It returns four
        /// uint results for channels 0 and 1 in sets a and b, along with status and miscflags.
        /// </summary>
        public override bool q5_nfCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, int fixednfcalvalue, uint itercount, uint userparm1, uint userparm2, out uint nfcalresult_ch0_a, out uint nfcalresult_ch1_a, out uint nfcalresult_ch0_b, out uint nfcalresult_ch1_b, out byte status, out byte miscflags)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_CreateQ5(20111);
            this.tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            this.tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            this.tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            this.tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            this.tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            this.tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            this.tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            // fixednfcalvalue is a signed int, so a negative value is sent with a leading minus
            // sign.
            this.tlv2AddRspParamQ5("fixednfcalvalue", Convert.ToString(fixednfcalvalue));
            this.tlv2AddRspParamQ5("itercount", Convert.ToString(itercount));
            this.tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            this.tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            // The four results are read before status, all from the same reply. Convert.ToUInt32
            // throws OverflowException if a reported value is negative or above 4294967295.
            nfcalresult_ch0_a = Convert.ToUInt32(this.tlv2GetRspParamQ5("nfcalresult_ch0_a"));
            nfcalresult_ch1_a = Convert.ToUInt32(this.tlv2GetRspParamQ5("nfcalresult_ch1_a"));
            nfcalresult_ch0_b = Convert.ToUInt32(this.tlv2GetRspParamQ5("nfcalresult_ch0_b"));
            nfcalresult_ch1_b = Convert.ToUInt32(this.tlv2GetRspParamQ5("nfcalresult_ch1_b"));
            status = Convert.ToByte(this.tlv2GetRspParamQ5("status"));
            miscflags = Convert.ToByte(this.tlv2GetRspParamQ5("miscflags"));
            return true;
        }

        /// <summary>
        /// Sends one combined calibration request made of twenty scalar bytes, three uint arrays
        /// and many uint and ushort settings, then returns only the status byte. The arrays are
        /// interleaved with the scalars in the order shown.
        /// </summary>
        public override bool q5_combinedCal(byte phyid, byte bandcode, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte drmimpair, byte phymode, byte dynprichan, byte homech, byte dtim, byte extlna, byte extpa, byte issbsmode, byte calchmask, byte calmode, byte calcmdid, byte combcaltype, uint[] blocksize, uint enginesharing, uint drivetxglutidx, uint enableblockaccavg, uint dcestwindowsize, uint numofblocks, uint rxgainsettlingtime, uint txgainsettlingtime, uint txshiftsettlingtime, uint calmodesettlingtime, uint loopbacksettlingtime, uint txresiduesettlingtime, uint[] numtaps, uint fixedgain, uint numiters, uint numtxgains, uint coarselocal, uint[] numsamplestoreadback, ushort freq, ushort mhz, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            byte[] series = new byte[0x20];
            phone.FTM_WLAN_TLV2_CreateQ5(20113);
            this.tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            this.tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            this.tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            this.tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            this.tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            this.tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            this.tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            this.tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            this.tlv2AddRspParamQ5("drmimpair", Convert.ToString(drmimpair));
            this.tlv2AddRspParamQ5("phymode", Convert.ToString(phymode));
            this.tlv2AddRspParamQ5("dynprichan", Convert.ToString(dynprichan));
            this.tlv2AddRspParamQ5("homech", Convert.ToString(homech));
            this.tlv2AddRspParamQ5("dtim", Convert.ToString(dtim));
            this.tlv2AddRspParamQ5("extlna", Convert.ToString(extlna));
            this.tlv2AddRspParamQ5("extpa", Convert.ToString(extpa));
            this.tlv2AddRspParamQ5("issbsmode", Convert.ToString(issbsmode));
            this.tlv2AddRspParamQ5("calchmask", Convert.ToString(calchmask));
            this.tlv2AddRspParamQ5("calmode", Convert.ToString(calmode));
            this.tlv2AddRspParamQ5("calcmdid", Convert.ToString(calcmdid));
            this.tlv2AddRspParamQ5("combcaltype", Convert.ToString(combcaltype));
            // blocksize is sent as exactly 12 bytes, which is its first three uint elements. Extra
            // elements are ignored, and an array with fewer than three elements makes BlockCopy
            // throw ArgumentException.
            byte[] param = new byte[12];
            series = System.Text.Encoding.ASCII.GetBytes("blocksize".ToString());
            // The uints are copied in host byte order, so each element becomes four bytes laid out
            // as it is in memory.
            System.Buffer.BlockCopy(blocksize, 0, param, 0, 12);
            phone.FTM_WLAN_TLV2_AddParamQ5(series, param);
            this.tlv2AddRspParamQ5("enginesharing", Convert.ToString(enginesharing));
            this.tlv2AddRspParamQ5("drivetxglutidx", Convert.ToString(drivetxglutidx));
            this.tlv2AddRspParamQ5("enableblockaccavg", Convert.ToString(enableblockaccavg));
            this.tlv2AddRspParamQ5("dcestwindowsize", Convert.ToString(dcestwindowsize));
            this.tlv2AddRspParamQ5("numofblocks", Convert.ToString(numofblocks));
            this.tlv2AddRspParamQ5("rxgainsettlingtime", Convert.ToString(rxgainsettlingtime));
            this.tlv2AddRspParamQ5("txgainsettlingtime", Convert.ToString(txgainsettlingtime));
            this.tlv2AddRspParamQ5("txshiftsettlingtime", Convert.ToString(txshiftsettlingtime));
            this.tlv2AddRspParamQ5("calmodesettlingtime", Convert.ToString(calmodesettlingtime));
            this.tlv2AddRspParamQ5("loopbacksettlingtime", Convert.ToString(loopbacksettlingtime));
            this.tlv2AddRspParamQ5("txresiduesettlingtime", Convert.ToString(txresiduesettlingtime));
            // numtaps is sent as 8 bytes, so only its first two uint elements travel and at least
            // two are required.
            byte[] buffer3 = new byte[8];
            series = System.Text.Encoding.ASCII.GetBytes("numtaps".ToString());
            System.Buffer.BlockCopy(numtaps, 0, buffer3, 0, 8);
            phone.FTM_WLAN_TLV2_AddParamQ5(series, buffer3);
            this.tlv2AddRspParamQ5("fixedgain", Convert.ToString(fixedgain));
            this.tlv2AddRspParamQ5("numiters", Convert.ToString(numiters));
            this.tlv2AddRspParamQ5("numtxgains", Convert.ToString(numtxgains));
            this.tlv2AddRspParamQ5("coarselocal", Convert.ToString(coarselocal));
            // numsamplestoreadback is sent as 12 bytes, the first three uints, with the same
            // length requirement as blocksize.
            byte[] buffer4 = new byte[12];
            series = System.Text.Encoding.ASCII.GetBytes("numsamplestoreadback".ToString());
            System.Buffer.BlockCopy(numsamplestoreadback, 0, buffer4, 0, 12);
            phone.FTM_WLAN_TLV2_AddParamQ5(series, buffer4);
            // freq and mhz are both sent as separate ushort fields at the end of the command.
            this.tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            this.tlv2AddRspParamQ5("mhz", Convert.ToString(mhz));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(this.tlv2GetRspParamQ5("status"));
            return true;
        }

        /// <summary>
        /// Requests a calibration-information dump for one phy, chain mask and bandwidth. It
        /// returns two 3840-entry uint arrays and an engine count. No status is reported, so the
        /// true return is the only result besides the data.
        /// </summary>
        public override bool q5_calInfoDump(byte phyid, byte chainmask, byte bwcode, out uint[] calinfomeml32, out uint[] calinfomemu32, out byte num_engines)
        {
            Phone phone = Phone.PhoneInstance;
            byte[] series = new byte[0x20];
            phone.FTM_WLAN_TLV2_CreateQ5(20115);
            this.tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            this.tlv2AddRspParamQ5("chainmask", Convert.ToString(chainmask));
            this.tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            // 0xf00 is 3840 uints and 0x3c00 is 15360 bytes, exactly 3840 × 4, so the BlockCopy
            // below fills the whole array from the received bytes.
            calinfomeml32 = new uint[0xf00];
            byte[] buffer2 = new byte[0x3c00];
            Array.Clear(buffer2, 0, buffer2.Length);
            series = System.Text.Encoding.ASCII.GetBytes("calinfomeml32".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, buffer2);
            // The byte buffer is reinterpreted as uints in host byte order. On a little-endian
            // host, bytes 0x01, 0x00, 0x00, 0x00 give the uint 1.
            Buffer.BlockCopy(buffer2, 0, calinfomeml32, 0, 0x3c00);
            // The second dump uses the same 3840-uint layout and its own 15360-byte receive
            // buffer.
            calinfomemu32 = new uint[0xf00];
            byte[] buffer3 = new byte[0x3c00];
            Array.Clear(buffer3, 0, buffer3.Length);
            series = System.Text.Encoding.ASCII.GetBytes("calinfomemu32".ToString());
            phone.FTM_WLAN_TLV2_GetRspParamQ5(series, buffer3);
            Buffer.BlockCopy(buffer3, 0, calinfomemu32, 0, 0x3c00);
            // num_engines is read after both dumps, from the same reply.
            num_engines = Convert.ToByte(this.tlv2GetRspParamQ5("num_engines"));
            return true;
        }

        /// <summary>
        /// Sends forced target-power, DAC-gain, transmit-gain-index and table-index settings for
        /// one phy and chain mask, then returns the status byte. The three arrays are interleaved
        /// with the scalars in the order shown.
        /// </summary>
        public override bool q5_forceGainMode(byte phyid, byte forcetargetpower, sbyte forcedtargetpowerdbm4, byte forcedacgain, sbyte[] forceddacgaindb8, byte[] forcedtxgainidx, uint[] forcedglutidxvalues, uint forceglutidx, byte txchmask, byte forcetxgainidx, out byte status)
        {
            Phone phone = Phone.PhoneInstance;
            byte[] series = new byte[0x20];
            phone.FTM_WLAN_TLV2_CreateQ5(20117);
            this.tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            this.tlv2AddRspParamQ5("forcetargetpower", Convert.ToString(forcetargetpower));
            // forcedtargetpowerdbm4 is an sbyte, so a negative value is sent with a leading minus
            // sign.
            this.tlv2AddRspParamQ5("forcedtargetpowerdbm4", Convert.ToString(forcedtargetpowerdbm4));
            this.tlv2AddRspParamQ5("forcedacgain", Convert.ToString(forcedacgain));
            // forceddacgaindb8 is sent as exactly 8 bytes, its first eight sbyte elements. A
            // shorter array makes BlockCopy throw ArgumentException.
            byte[] param = new byte[8];
            series = System.Text.Encoding.ASCII.GetBytes("forceddacgaindb8".ToString());
            System.Buffer.BlockCopy(forceddacgaindb8, 0, param, 0, 8);
            phone.FTM_WLAN_TLV2_AddParamQ5(series, param);
            // forcedtxgainidx is passed directly rather than copied into a fixed-size buffer.
            // Unlike the neighbouring arrays, its length is whatever the caller supplies.
            series = System.Text.Encoding.ASCII.GetBytes("forcedtxgainidx".ToString());
            phone.FTM_WLAN_TLV2_AddParamQ5(series, forcedtxgainidx);
            // forcedglutidxvalues is sent as 32 bytes, the first eight uints in host byte order,
            // so the caller must supply at least eight elements.
            byte[] buffer4 = new byte[0x20];
            series = System.Text.Encoding.ASCII.GetBytes("forcedglutidxvalues".ToString());
            System.Buffer.BlockCopy(forcedglutidxvalues, 0, buffer4, 0, 0x20);
            phone.FTM_WLAN_TLV2_AddParamQ5(series, buffer4);
            // The remaining scalars follow the arrays; txchmask here is a byte, sent as decimal
            // text like every other scalar.
            this.tlv2AddRspParamQ5("forceglutidx", Convert.ToString(forceglutidx));
            this.tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            this.tlv2AddRspParamQ5("forcetxgainidx", Convert.ToString(forcetxgainidx));
            phone.FTM_WLAN_TLV2_CompleteQ5();
            status = Convert.ToByte(this.tlv2GetRspParamQ5("status"));
            return true;
        }
    }
}
