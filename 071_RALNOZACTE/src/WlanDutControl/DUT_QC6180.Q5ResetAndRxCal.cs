/*
 * These methods each run one Q5 command on the WLAN device reached through the shared
 * Phone.PhoneInstance object. Each one opens a TLV2 packet with a fixed numeric command id, adds
 * every argument as a named parameter, completes the packet, and then reads named reply values
 * into its out parameters. No packet handle is passed between these calls, so the packet being
 * built lives inside the phone instance. That means the create, add, complete and read steps must
 * run in that order with no other TLV2 packet built in between. Scalars go out as decimal text
 * through tlv2AddRspParamQ5, and only the two rate masks in q5_progIni go as raw bytes. Every
 * method returns true whatever the reply holds, so the outcome is in status or the other out
 * values.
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
        /// Sends command 20069 with the radio settings and two rate-mask arrays, then reads back
        /// one status byte. The masks are copied as raw memory, so ratemask needs at least 3 uint
        /// entries and ratemask11ac at least 5. A shorter or null array makes Buffer.BlockCopy
        /// throw after the packet was created but before it is completed, and any entries beyond
        /// those counts are ignored.
        /// </summary>
        public override bool q5_progIni(byte phyid, byte chainmask, ushort freq, uint[] ratemask, uint[] ratemask11ac, byte wlanmode, byte bandwidth, byte antenna, out byte status)
        {
            // PhoneInstance is a static shared object, so every method here and any other caller
            // work on the same pending packet.
            Phone phoneInst = Phone.PhoneInstance;
            byte[] bytesParams = new byte[32];

            phoneInst.FTM_WLAN_TLV2_CreateQ5(20069);                                //create a TLV2 packet        

            // Each scalar is sent as its decimal text under a fixed name, so freq 2412 goes out as
            // the string "2412"; the reply is later looked up by name, not by position.
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("chainmask", Convert.ToString(chainmask));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));

            byte[] rate = new byte[12];
            // The name is turned into ASCII bytes because this AddParamQ5 overload is given byte
            // arrays for both name and value, unlike the string helper used for the scalars.
            bytesParams = Encoding.ASCII.GetBytes("ratemask");
            // BlockCopy counts bytes, not elements, so 12 bytes means the first three uint
            // entries. They are copied in the host's byte order: on a little-endian machine a
            // first entry of 1 becomes bytes 01 00 00 00 at the start of rate.
            System.Buffer.BlockCopy(ratemask, 0, rate, 0, 12);
            phoneInst.FTM_WLAN_TLV2_AddParamQ5(bytesParams, rate);

            // Twenty bytes hold the first five uint entries of the 11ac mask, copied the same raw
            // way as the mask above.
            byte[] rate11ac = new byte[20];
            bytesParams = Encoding.ASCII.GetBytes("ratemask11ac");
            Buffer.BlockCopy(ratemask11ac, 0, rate11ac, 0, 20);
            phoneInst.FTM_WLAN_TLV2_AddParamQ5(bytesParams, rate11ac);

            // The three scalars after the masks go back to the text form, so parameter kinds can
            // be mixed within one packet.
            tlv2AddRspParamQ5("wlanmode", Convert.ToString(wlanmode));
            tlv2AddRspParamQ5("bandwidth", Convert.ToString(bandwidth));
            tlv2AddRspParamQ5("antenna", Convert.ToString(antenna));

            // Every reply read in this document comes after the packet is completed, and new
            // methods should keep that order.
            phoneInst.FTM_WLAN_TLV2_CompleteQ5();

            // Convert.ToByte throws rather than truncating when the reported value is not a number
            // from 0 to 255, so a bad status surfaces as an exception.
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            // The result is true even when status reports a failure, so callers must inspect
            // status themselves.
            return true;
        }

        /// <summary>
        /// Sends command 20073 with the five scalar arguments in declaration order and returns only
        /// the status byte.
        /// </summary>
        public override bool q5_progRfa(byte phyid, byte bandcode, ushort freq, byte bwcode, byte concmode, out byte status)
        {
            Phone phoneInst = Phone.PhoneInstance;

            phoneInst.FTM_WLAN_TLV2_CreateQ5(20073); //create TLV2 packet   

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));

            // Nothing is read before completion, so the status below always belongs to this packet
            // and not to an earlier one.
            phoneInst.FTM_WLAN_TLV2_CompleteQ5();

            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }

        /// <summary>
        /// Matches q5_progRfa in parameter names, order and reply handling; only command id 20075
        /// differs.
        /// </summary>
        public override bool q5_progXBar(byte phyid, byte bandcode, ushort freq, byte bwcode, byte concmode, out byte status)
        {
            Phone phoneInst = Phone.PhoneInstance;

            phoneInst.FTM_WLAN_TLV2_CreateQ5(20075); //create TLV2 packet   

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));

            phoneInst.FTM_WLAN_TLV2_CompleteQ5();

            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }

        /// <summary>
        /// Sends command 20077 with 37 named settings and reads two bytes back, status and
        /// miscflags.
        /// </summary>
        public override bool q5_reset(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx,
                         byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte chanidx,
                         byte dynprichan, uint boardid, uint userparm1, uint userparm2, byte gainidx,
                         sbyte dacgain, byte pacfg, sbyte pdetattn, byte clpcmode, byte glutupdate,
                         byte plutupdate, byte femsetting, int tempcomp, uint phyresetctrl, ushort band_center_freq1,
                         ushort band_center_freq2, byte rxfemsetting, byte phymode, byte chanidxext,
                         byte homech, byte pwrmask, byte dpdmode, byte lotype, byte phydfsenmask, sbyte rssidbtodbmoffset, byte issbsmode, ushort adfssynthfreq, out byte status, out byte miscflags)
        {
            Phone phoneInst = Phone.PhoneInstance;

            phoneInst.FTM_WLAN_TLV2_CreateQ5(20077); //create TLV2 packet   

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("chanidx", Convert.ToString(chanidx));
            tlv2AddRspParamQ5("dynprichan", Convert.ToString(dynprichan));
            tlv2AddRspParamQ5("boardid", Convert.ToString(boardid));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("gainidx", Convert.ToString(gainidx));
            // dacgain, pdetattn and rssidbtodbmoffset are signed bytes and tempcomp is an int, so
            // negative values go out with a minus sign; a dacgain of -3 is sent as "-3".
            tlv2AddRspParamQ5("dacgain", Convert.ToString(dacgain));
            tlv2AddRspParamQ5("pacfg", Convert.ToString(pacfg));
            tlv2AddRspParamQ5("pdetattn", Convert.ToString(pdetattn));
            tlv2AddRspParamQ5("clpcmode", Convert.ToString(clpcmode));
            tlv2AddRspParamQ5("glutupdate", Convert.ToString(glutupdate));
            tlv2AddRspParamQ5("plutupdate", Convert.ToString(plutupdate));
            tlv2AddRspParamQ5("femsetting", Convert.ToString(femsetting));
            tlv2AddRspParamQ5("tempcomp", Convert.ToString(tempcomp));
            // phyresetctrl, boardid and the user parameters are uint, so their full range up to
            // 4294967295 goes out as decimal text and never as a negative number.
            tlv2AddRspParamQ5("phyresetctrl", Convert.ToString(phyresetctrl));
            // The two band center frequencies are ushort values sent in the same decimal form as
            // freq.
            tlv2AddRspParamQ5("band_center_freq1", Convert.ToString(band_center_freq1));
            tlv2AddRspParamQ5("band_center_freq2", Convert.ToString(band_center_freq2));
            tlv2AddRspParamQ5("rxfemsetting", Convert.ToString(rxfemsetting));
            tlv2AddRspParamQ5("phymode", Convert.ToString(phymode));
            tlv2AddRspParamQ5("chanidxext", Convert.ToString(chanidxext));
            tlv2AddRspParamQ5("homech", Convert.ToString(homech));
            tlv2AddRspParamQ5("pwrmask", Convert.ToString(pwrmask));
            tlv2AddRspParamQ5("dpdmode", Convert.ToString(dpdmode));
            tlv2AddRspParamQ5("lotype", Convert.ToString(lotype));
            tlv2AddRspParamQ5("phydfsenmask", Convert.ToString(phydfsenmask));
            tlv2AddRspParamQ5("rssidbtodbmoffset", Convert.ToString(rssidbtodbmoffset));
            tlv2AddRspParamQ5("issbsmode", Convert.ToString(issbsmode));
            tlv2AddRspParamQ5("adfssynthfreq", Convert.ToString(adfssynthfreq));


            phoneInst.FTM_WLAN_TLV2_CompleteQ5();

            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            // miscflags comes from the same reply right after status. A missing or out-of-range
            // value fails here, after status has already been parsed, and the method exits by
            // exception.
            miscflags = Convert.ToByte(tlv2GetRspParamQ5("miscflags"));

            return true;
        }
        /// <summary>
        /// Sends command 20079 with the same five arguments as q5_progRfa and q5_progXBar and
        /// returns only status.
        /// </summary>
        public override bool q5_resetHw(byte phyid, byte bandcode, ushort freq, byte bwcode,
                              byte concmode, out byte status)
        {
            Phone phoneInst = Phone.PhoneInstance;

            phoneInst.FTM_WLAN_TLV2_CreateQ5(20079); //create TLV2 packet   

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));

            phoneInst.FTM_WLAN_TLV2_CompleteQ5();

            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;

        }
        /// <summary>
        /// Sends command 20081 with 24 named inputs and reads back only status. None of the other
        /// reply values are read by this method.
        /// </summary>
        public override bool q5_rxDCOCal(byte phyid, byte bandcode, ushort freq, byte bwcode,
                            byte txchmask, byte rxchmask, byte concmode, byte cal_mode, byte homech,
                            byte dtim, byte extlna, byte extpa, byte phymode, byte calcmdid, byte tableidx,
                            uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5,
                            byte progpriorsec, byte chainidx, byte doswpp, byte resulttype, out byte status)
        {
            Phone phoneInst = Phone.PhoneInstance;

            phoneInst.FTM_WLAN_TLV2_CreateQ5(20081); //create TLV2 packet   

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("cal_mode", Convert.ToString(cal_mode));
            tlv2AddRspParamQ5("homech", Convert.ToString(homech));
            tlv2AddRspParamQ5("dtim", Convert.ToString(dtim));
            tlv2AddRspParamQ5("extlna", Convert.ToString(extlna));
            tlv2AddRspParamQ5("extpa", Convert.ToString(extpa));
            tlv2AddRspParamQ5("phymode", Convert.ToString(phymode));
            tlv2AddRspParamQ5("calcmdid", Convert.ToString(calcmdid));
            tlv2AddRspParamQ5("tableidx", Convert.ToString(tableidx));
            // Five uint user parameters are sent here, one more than q5_setBw and three fewer than
            // q5_sampleCal.
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            tlv2AddRspParamQ5("userparm5", Convert.ToString(userparm5));
            tlv2AddRspParamQ5("progpriorsec", Convert.ToString(progpriorsec));
            tlv2AddRspParamQ5("chainidx", Convert.ToString(chainidx));
            tlv2AddRspParamQ5("doswpp", Convert.ToString(doswpp));
            tlv2AddRspParamQ5("resulttype", Convert.ToString(resulttype));

            phoneInst.FTM_WLAN_TLV2_CompleteQ5();

            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }

        /// <summary>
        /// Sends command 20083 with 36 named inputs and returns 12 values from the reply plus
        /// status. The per-I/Q ranges and overrides are read back under the same names they were
        /// sent with. For example, the value sent as bb_dcoc_rangei is read from the reply's
        /// bb_dcoc_rangei and returned in bb_dcoc_rangeiRet.
        /// </summary>
        public override bool q5_rxDco_HwCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode,
                                     byte verbose, byte bb_dcoc_range, byte rf_dcoc_range, byte init_lut, uint userparm1, uint userparm2,
                                     uint userparm3, uint userparm4, ushort rf_ovrd, ushort bb_ovrd, byte bb_dcoc_rangei, byte bb_dcoc_rangeq,
                                     byte rf_dcoc_rangei, byte rf_dcoc_rangeq, ushort bb_ovrdi, ushort bb_ovrdq, ushort rf_ovrdi, ushort rf_ovrdq,
                                     byte bb_dcoc_range0i, byte bb_dcoc_range0q, byte rf_dcoc_range0i, byte rf_dcoc_range0q, int init_value_i,
                                     int init_value_q, byte chbit, byte chcal, byte rf_first, byte num_gain, byte lpbk_mode,
                                     out byte bb_dcoc_rangeiRet, out byte bb_dcoc_rangeqRet, out byte rf_dcoc_rangeiRet, out byte rf_dcoc_rangeqRet, out ushort bb_ovrdiRet,
                                     out ushort bb_ovrdqRet, out ushort rf_ovrdiRet, out ushort rf_ovrdqRet, out byte bb_dcoc_range0iRet, out byte bb_dcoc_range0qRet,
                                     out byte rf_dcoc_range0iRet, out byte rf_dcoc_range0qRet,  out byte status)
        {
            Phone phoneInst = Phone.PhoneInstance;

            phoneInst.FTM_WLAN_TLV2_CreateQ5(20083); //create TLV2 packet   

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            tlv2AddRspParamQ5("verbose", Convert.ToString(verbose));
            tlv2AddRspParamQ5("bb_dcoc_range", Convert.ToString(bb_dcoc_range));
            tlv2AddRspParamQ5("rf_dcoc_range", Convert.ToString(rf_dcoc_range));
            tlv2AddRspParamQ5("init_lut", Convert.ToString(init_lut));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            tlv2AddRspParamQ5("rf_ovrd", Convert.ToString(rf_ovrd));
            tlv2AddRspParamQ5("bb_ovrd", Convert.ToString(bb_ovrd));
            tlv2AddRspParamQ5("bb_dcoc_rangei", Convert.ToString(bb_dcoc_rangei));
            tlv2AddRspParamQ5("bb_dcoc_rangeq", Convert.ToString(bb_dcoc_rangeq));
            tlv2AddRspParamQ5("rf_dcoc_rangei", Convert.ToString(rf_dcoc_rangei));
            tlv2AddRspParamQ5("rf_dcoc_rangeq", Convert.ToString(rf_dcoc_rangeq));
            tlv2AddRspParamQ5("bb_ovrdi", Convert.ToString(bb_ovrdi));
            tlv2AddRspParamQ5("bb_ovrdq", Convert.ToString(bb_ovrdq));
            tlv2AddRspParamQ5("rf_ovrdi", Convert.ToString(rf_ovrdi));
            tlv2AddRspParamQ5("rf_ovrdq", Convert.ToString(rf_ovrdq));
            tlv2AddRspParamQ5("bb_dcoc_range0i", Convert.ToString(bb_dcoc_range0i));
            tlv2AddRspParamQ5("bb_dcoc_range0q", Convert.ToString(bb_dcoc_range0q));
            tlv2AddRspParamQ5("rf_dcoc_range0i", Convert.ToString(rf_dcoc_range0i));
            tlv2AddRspParamQ5("rf_dcoc_range0q", Convert.ToString(rf_dcoc_range0q));
            // init_value_i and init_value_q are int and may be negative, so a value of -128 is
            // sent as "-128".
            tlv2AddRspParamQ5("init_value_i", Convert.ToString(init_value_i));
            tlv2AddRspParamQ5("init_value_q", Convert.ToString(init_value_q));
            tlv2AddRspParamQ5("chbit", Convert.ToString(chbit));
            tlv2AddRspParamQ5("chcal", Convert.ToString(chcal));
            tlv2AddRspParamQ5("rf_first", Convert.ToString(rf_first));
            tlv2AddRspParamQ5("num_gain", Convert.ToString(num_gain));
            tlv2AddRspParamQ5("lpbk_mode", Convert.ToString(lpbk_mode));

            phoneInst.FTM_WLAN_TLV2_CompleteQ5();

            // Range fields are parsed as byte and override fields as ushort. A reported range
            // above 255 or an override above 65535 throws OverflowException, and every earlier
            // output is then lost to the caller.
            bb_dcoc_rangeiRet = Convert.ToByte(tlv2GetRspParamQ5("bb_dcoc_rangei"));
            bb_dcoc_rangeqRet = Convert.ToByte(tlv2GetRspParamQ5("bb_dcoc_rangeq"));
            rf_dcoc_rangeiRet = Convert.ToByte(tlv2GetRspParamQ5("rf_dcoc_rangei"));
            rf_dcoc_rangeqRet = Convert.ToByte(tlv2GetRspParamQ5("rf_dcoc_rangeq"));
            bb_ovrdiRet = Convert.ToUInt16(tlv2GetRspParamQ5("bb_ovrdi"));
            bb_ovrdqRet = Convert.ToUInt16(tlv2GetRspParamQ5("bb_ovrdq"));
            rf_ovrdiRet = Convert.ToUInt16(tlv2GetRspParamQ5("rf_ovrdi"));
            rf_ovrdqRet = Convert.ToUInt16(tlv2GetRspParamQ5("rf_ovrdq"));
            bb_dcoc_range0iRet = Convert.ToByte(tlv2GetRspParamQ5("bb_dcoc_range0i"));
            bb_dcoc_range0qRet = Convert.ToByte(tlv2GetRspParamQ5("bb_dcoc_range0q"));
            rf_dcoc_range0iRet = Convert.ToByte(tlv2GetRspParamQ5("rf_dcoc_range0i"));
            rf_dcoc_range0qRet = Convert.ToByte(tlv2GetRspParamQ5("rf_dcoc_range0q"));
            // Status is read last here, so a conversion failure on any of the 12 earlier values
            // throws before status is seen.
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }

        /// <summary>
        /// Sends command 20085 with 11 inputs and returns status. userparm1 and userparm2 are sent
        /// before bwcode, following the signature's own order.
        /// </summary>
        public override bool q5_rxFltCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode,
                                  byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            Phone phoneInst = Phone.PhoneInstance;

            phoneInst.FTM_WLAN_TLV2_CreateQ5(20085); //create TLV2 packet   

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));

            phoneInst.FTM_WLAN_TLV2_CompleteQ5();

            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }

         /// <summary>
         /// Matches q5_rxFltCal in parameters, names and reply handling; only command id 20087
         /// differs.
         /// </summary>
         public override bool q5_RxIqCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode,
                                 byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            Phone phoneInst = Phone.PhoneInstance;

            phoneInst.FTM_WLAN_TLV2_CreateQ5(20087); //create TLV2 packet   

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("adcosridx", Convert.ToString(adcosridx));
            tlv2AddRspParamQ5("dacosridx", Convert.ToString(dacosridx));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));

            phoneInst.FTM_WLAN_TLV2_CompleteQ5();

            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
         }

        /// <summary>
        /// Sends command 20089 with 19 inputs, including eight uint user parameters and the count
        /// iter, and returns status.
        /// </summary>
        public override bool q5_sampleCal(byte phyid, byte bandcode, ushort freq, byte calchn, byte calgain, byte trainidx, byte concmode, uint iter,
                                   uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7,
                                   uint userparm8, byte bwcode, byte txchmask, byte rxchmask, out byte status) 
        {
            Phone phoneInst = Phone.PhoneInstance;

            phoneInst.FTM_WLAN_TLV2_CreateQ5(20089); //create TLV2 packet   

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("calchn", Convert.ToString(calchn));
            tlv2AddRspParamQ5("calgain", Convert.ToString(calgain));
            tlv2AddRspParamQ5("trainidx", Convert.ToString(trainidx));
            tlv2AddRspParamQ5("concmode", Convert.ToString(concmode));
            // iter is a uint, so any count up to 4294967295 is sent as decimal text.
            tlv2AddRspParamQ5("iter", Convert.ToString(iter));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", Convert.ToString(userparm4));
            tlv2AddRspParamQ5("userparm5", Convert.ToString(userparm5));
            tlv2AddRspParamQ5("userparm6", Convert.ToString(userparm6));
            tlv2AddRspParamQ5("userparm7", Convert.ToString(userparm7));
            tlv2AddRspParamQ5("userparm8", Convert.ToString(userparm8));
            // bwcode and both chain masks come after the user parameters here, while most other
            // methods send them right after freq.
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));

            phoneInst.FTM_WLAN_TLV2_CompleteQ5();

            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }

        /// <summary>
        /// Sends command 20091 with 11 inputs, four uint user parameters after concmode, and
        /// returns status.
        /// </summary>
        public override bool q5_setBw(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask,
                             byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, out byte status)
        {
            Phone phoneInst = Phone.PhoneInstance;

            phoneInst.FTM_WLAN_TLV2_CreateQ5(20091); //create TLV2 packet   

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

            phoneInst.FTM_WLAN_TLV2_CompleteQ5();

            status = Convert.ToByte(tlv2GetRspParamQ5("status"));

            return true;
        }

        /// <summary>
        /// Sends command 20093 and, unlike the other methods, reads no status; its outputs are 13
        /// reply values. Inputs ending in _stub are sent under those names, while the reply is read
        /// under the names without the suffix. For example, phy_mask_stub goes out and the reply's
        /// phy_mask fills the phy_mask out parameter.
        /// </summary>
        public override bool q5_setChannel(byte phyid, byte phy_mask_stub, byte radio_mask_stub, byte crossing_stub, byte xconnection_stub,
                             byte mode_stub, ushort freq, uint center_channel_r0_stub, uint center_channel_r1_stub, byte bw_r0_stub, byte bw_r1_stub,
                             byte primary_location_r0_stub, byte primary_location_r1_stub, uint cal_mask_stub, uint force_cal_mask_stub,
                             uint userparm1, uint userparm2, byte bandcode, byte bwcode, byte txchmask, byte rxchmask,
                             ushort band_center_freq1, ushort band_center_freq2, byte chanidx, byte dynprichan,
                             byte rxfemsetting, byte phymode, byte femsetting, byte chanidxext, ushort adfssynthfreq,
                             byte synthselmask, out byte phy_mask, out byte radio_mask, out byte crossing, out byte xconnection, out byte bw_r0,
                             out byte bw_r1, out byte mode, out uint center_channel_r0, out uint center_channel_r1,
                             out uint cal_mask, out uint force_cal_mask, out byte primary_location_r0, out byte primary_location_r1)
        {
            Phone phoneInst = Phone.PhoneInstance;

            phoneInst.FTM_WLAN_TLV2_CreateQ5(20093); //create TLV2 packet   

            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("phy_mask_stub", Convert.ToString(phy_mask_stub));
            tlv2AddRspParamQ5("radio_mask_stub", Convert.ToString(radio_mask_stub));
            tlv2AddRspParamQ5("crossing_stub", Convert.ToString(crossing_stub));
            tlv2AddRspParamQ5("xconnection_stub", Convert.ToString(xconnection_stub));
            tlv2AddRspParamQ5("mode_stub", Convert.ToString(mode_stub));
            tlv2AddRspParamQ5("freq", Convert.ToString(freq));
            tlv2AddRspParamQ5("center_channel_r0_stub", Convert.ToString(center_channel_r0_stub));
            tlv2AddRspParamQ5("center_channel_r1_stub", Convert.ToString(center_channel_r1_stub));
            tlv2AddRspParamQ5("bw_r0_stub", Convert.ToString(bw_r0_stub));
            tlv2AddRspParamQ5("bw_r1_stub", Convert.ToString(bw_r1_stub));
            tlv2AddRspParamQ5("primary_location_r0_stub", Convert.ToString(primary_location_r0_stub));
            tlv2AddRspParamQ5("primary_location_r1_stub", Convert.ToString(primary_location_r1_stub));
            tlv2AddRspParamQ5("cal_mask_stub", Convert.ToString(cal_mask_stub));
            tlv2AddRspParamQ5("force_cal_mask_stub", Convert.ToString(force_cal_mask_stub));
            tlv2AddRspParamQ5("userparm1", Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", Convert.ToString(userparm2));
            tlv2AddRspParamQ5("bandcode", Convert.ToString(bandcode));
            tlv2AddRspParamQ5("bwcode", Convert.ToString(bwcode));
            tlv2AddRspParamQ5("txchmask", Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("band_center_freq1", Convert.ToString(band_center_freq1));
            tlv2AddRspParamQ5("band_center_freq2", Convert.ToString(band_center_freq2));
            tlv2AddRspParamQ5("chanidx", Convert.ToString(chanidx));
            tlv2AddRspParamQ5("dynprichan", Convert.ToString(dynprichan));
            tlv2AddRspParamQ5("rxfemsetting", Convert.ToString(rxfemsetting));
            tlv2AddRspParamQ5("phymode", Convert.ToString(phymode));
            tlv2AddRspParamQ5("femsetting", Convert.ToString(femsetting));
            tlv2AddRspParamQ5("chanidxext", Convert.ToString(chanidxext));
            // adfssynthfreq is sent as a ushort, as in q5_reset, and synthselmask is the only
            // parameter sent by this method alone.
            tlv2AddRspParamQ5("adfssynthfreq", Convert.ToString(adfssynthfreq));
            tlv2AddRspParamQ5("synthselmask", Convert.ToString(synthselmask));

            // With no status read, a failure on the device shows only in the returned values or as
            // an exception from one of the conversions below.
            phoneInst.FTM_WLAN_TLV2_CompleteQ5();

            phy_mask = Convert.ToByte(tlv2GetRspParamQ5("phy_mask"));
            radio_mask = Convert.ToByte(tlv2GetRspParamQ5("radio_mask"));
            crossing = Convert.ToByte(tlv2GetRspParamQ5("crossing"));
            xconnection = Convert.ToByte(tlv2GetRspParamQ5("xconnection"));
            bw_r0 = Convert.ToByte(tlv2GetRspParamQ5("bw_r0"));
            bw_r1 = Convert.ToByte(tlv2GetRspParamQ5("bw_r1"));
            mode = Convert.ToByte(tlv2GetRspParamQ5("mode"));
            // The two center channels and both cal masks are parsed as uint and the rest as byte.
            // A value above 255 in a byte-typed field throws, which stops the reads in the order
            // listed.
            center_channel_r0 = Convert.ToUInt32(tlv2GetRspParamQ5("center_channel_r0"));
            center_channel_r1 = Convert.ToUInt32(tlv2GetRspParamQ5("center_channel_r1"));
            cal_mask = Convert.ToUInt32(tlv2GetRspParamQ5("cal_mask"));
            force_cal_mask = Convert.ToUInt32(tlv2GetRspParamQ5("force_cal_mask"));
            primary_location_r0 = Convert.ToByte(tlv2GetRspParamQ5("primary_location_r0"));
            primary_location_r1 = Convert.ToByte(tlv2GetRspParamQ5("primary_location_r1"));

            // True is returned once all 13 values have been parsed, without any check of what they
            // contain.
            return true;
        }
    }
}
