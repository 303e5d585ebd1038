/*
 * Declares the operations a host program uses to drive a wireless device under test, as one
 * interface with two layers of members. The q5_ members each mirror one device command. They take
 * flat byte, ushort, uint, sbyte, int and array parameters, return bool, and hand back all results
 * through out parameters. Often that result is a status byte, and sometimes it is a Ret-suffixed
 * echo of an input. The other members are coarser and built on Phone types and local enums:
 * connecting, loading, transmit and receive setup, reports, calibration, capture, and board data,
 * eeprom, OTP and efuse access. Some members fit together by shape: one yields a count, size or
 * identifier, and a later member takes a parameter of the same name and type as input.
 */
using System;
using QC.QMSLPhone;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// An interface to hide low-level details of Core module
    /// </summary>
    public partial interface IWlanDut
    {
        /// <summary>
        /// Shares its six inputs and its status, miscflags and userrspparm4 outputs with
        /// q5_setCfgParm and q5_queryCfgParm. It adds one extra output, cfgset. C# requires every
        /// out argument to be assigned before a normal return, so a caller can read all four
        /// outputs once the call comes back without an exception.
        /// </summary>
        bool q5_clrCfgParm(byte phyid, uint parmid, uint val, byte userparm14, byte userparm15, byte userparm16, out byte status, out byte miscflags, out byte userrspparm4, out uint cfgset);
        /// <summary>
        /// The ng2_ and ng0_ gain and frequency values are each passed as three bytes: a sign, an
        /// integer part and a fractional part. A caller therefore splits any such value itself
        /// before the call. dcmtesttypeRet has the same byte type as the dcmtesttype input and is
        /// the only echoed field. The status byte is the last out parameter, so positional callers
        /// must keep that order.
        /// </summary>
        bool q5_dcm(byte dcmtesttype, byte ng2_use, byte ng2_en, byte ng2_zero, byte ng2_mode, byte ng2_type, byte ng2_gain_sign, byte ng2_gain_int, byte ng2_gain_float, byte ng2_freq_sign, byte ng2_freq_int, byte ng2_freq_float, ushort ng2_pulse_width, ushort ng2_pri, byte ng2_pulse_num, byte ng2_burst_num, byte ng2_chirp_bw_int, byte ng2_chirp_bw_float, byte ng0_en, byte ng0_gain_sign, byte ng0_gain_int, byte ng0_gain_float, uint dcmbase, uint dcmcmd, uint dcmmoduleidx, uint gainhi, uint gainlo, uint channeltype, uint ddrsignalstartaddr, uint ddrsignalstopaddr, uint ddrsignalrptcount, ushort freq, byte chainmask, out byte dcmtesttypeRet, out byte status);
        /// <summary>
        /// Only a status byte comes back. pulsecount is the single ushort input, so the largest
        /// pulse count this signature can carry is 65535.
        /// </summary>
        bool q5_dfs(byte phyid, byte bwcode, ushort pulsecount, byte contigs80p80, byte pri80left, byte testparam1, byte testparam2, byte detid, out byte status);
        /// <summary>
        /// The fifteen module_*_ctrl arrays are the same set, in the same order, as the ones taken
        /// by AdcCaptureConfig and EventCaptureConfig. Captured memory returns as two parallel uint
        /// arrays, phydbg_mem_l32 and phydbg_mem_u32. Nothing in the signature ties their length to
        /// bank_number or any other input, so callers should size loops from the returned arrays
        /// themselves.
        /// </summary>
        bool q5_eventCapture(byte phyid, uint config_or_dump, uint bank_number, uint csr_phydbg_clockon, uint csr_tracer_capture, uint csr_capture_events_2banks, uint csr_capture_mode, uint csr_ftpg_bank, uint csr_playback_bank, uint csr_capture_bank, uint csr_capture_trig_cond, uint csr_capture_trig_mask_hi, uint csr_capture_trig_pattern_hi, uint csr_capture_trig_mask_lo, uint csr_capture_trig_pattern_lo, uint csr_capture_event_mask, uint csr_capture_bypass_ts_reordering, uint csr_capture_stopontrig, uint csr_adc_iq_selective, uint csr_adc_sideband, uint csr_adc_chain_mask, uint csr_capture_pretrig, uint[] module_wsi_ctrl, uint[] module_rfcntl_ctrl, uint[] module_tpc_ctrl, uint[] module_cal_ctrl, uint[] module_impcorr_ctrl, uint[] module_mpi_ctrl, uint[] module_fft_ctrl, uint[] module_txtd_ctrl, uint[] module_pmi_ctrl, uint[] module_rxtd_ctrl, uint[] module_demfront_ctrl, uint[] module_pcss_ctrl, uint[] module_txfd_ctrl, uint[] module_robe_ctrl, uint[] module_phynoc_ctrl, out uint[] phydbg_mem_l32, out uint[] phydbg_mem_u32);
        /// <summary>
        /// One member covers both directions through the fix_or_release byte instead of separate
        /// fix and release commands. gain and table are ushort while chainmask is a byte, so at
        /// most eight chain bits fit in the mask.
        /// </summary>
        bool q5_fixRxGain(byte phyid, ushort gain, ushort table, byte chainmask, byte fix_or_release, out byte status);
        /// <summary>
        /// Unlike the unsigned userparm words, tempcomp is a signed int, and dacgain and pdetattn
        /// are sbyte. Negative values therefore pass through without casting. Of the three wide
        /// results, userrspparm3 is signed int while userrspparm1 and userrspparm2 are uint.
        /// </summary>
        bool q5_genericHdlr4(byte phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, int tempcomp, uint userparm9, uint userparm10, uint userparm11, uint userparm12, uint userparm13, ushort freq, ushort band_center_freq1, ushort band_center_freq2, byte bandcode, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte gainidx, sbyte dacgain, byte pacfg, sbyte pdetattn, byte clpcmode, byte glutupdate, byte plutupdate, byte femsetting, byte chanidx, byte dynprichan, byte rxfemsetting, byte phymode, byte chanidxext, byte userparm14, byte userparm15, byte userparm16, out uint userrspparm1, out uint userrspparm2, out int userrspparm3, out byte status, out byte miscflags, out byte userrspparm4);
        /// <summary>
        /// The smallest per-phy command shape: a phyid goes in and only a status byte comes out.
        /// </summary>
        bool q5_initChanMemo(byte phyid, out byte status);
        /// <summary>
        /// The query variant returns both cfgset and valRet. valRet is an output separate from the
        /// val input, so the value sent and the value reported can be compared after the call.
        /// </summary>
        bool q5_queryCfgParm(byte phyid, uint parmid, uint val, byte userparm14, byte userparm15, byte userparm16, out byte status, out byte miscflags, out byte userrspparm4, out uint cfgset, out uint valRet);
        /// <summary>
        /// The set variant of the CfgParm family has no cfgset output, unlike q5_clrCfgParm and
        /// q5_queryCfgParm. Its outputs stop at status, miscflags and userrspparm4.
        /// </summary>
        bool q5_setCfgParm(byte phyid, uint parmid, uint val, byte userparm14, byte userparm15, byte userparm16, out byte status, out byte miscflags, out byte userrspparm4);
        /// <summary>
        /// Each of the five uint inputs has a Ret output of the same type, in the same order. There
        /// is no status byte, so the bool return and the echoed values are the only result.
        /// </summary>
        bool q5_tlvCapture(byte phyid, uint tlvcapturectrl_cmdid, uint tlvcapturectrl_01, uint tlvcapturectrl_02, uint tlvcapturectrl_03, uint tlvcapturectrl_04, out uint tlvcapturectrl_cmdidRet, out uint tlvcapturectrl_01Ret, out uint tlvcapturectrl_02Ret, out uint tlvcapturectrl_03Ret, out uint tlvcapturectrl_04Ret);
        /// <summary>
        /// The parameter order is bwcode, adcosridx, concmode. q5_progDacOsr instead takes bwcode,
        /// dacosridx, adcosridx, concmode. All of these are bytes, so swapping the two index
        /// arguments between the calls still compiles and sends the wrong value.
        /// </summary>
        bool q5_progAdcOsr(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte concmode, out byte status);
        /// <summary>
        /// Takes no phyid, unlike most q5_ commands, and passes six uint configuration words. A
        /// status byte is the only output.
        /// </summary>
        bool q5_cfgTestSetup(uint clientcfg, uint server2fwcfg, uint maccfg, uint hwaccesscfg, uint userparm1, uint userparm2, out byte status);
        /// <summary>
        /// The four prevresults_ input arrays each have a Ret output array. haveprevresults and
        /// initcal are separate byte flags alongside them. plybcktones comes with an explicit
        /// lenplybcktones count, so that count and the array length are two values the caller
        /// supplies independently. Correction results come back as real and imaginary int array
        /// pairs for cl, txiq and rxiq.
        /// </summary>
        bool q5_combCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte chcal, byte toneidx, byte homechain, byte dtim, byte clloc, byte combine, byte plybcktoneidx, byte iteration, ushort isruncaltx, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, uint[] plybcktones, uint lenplybcktones, int[] prevresults_magtx, int[] prevresults_magrx, int[] prevresults_phasetx, int[] prevresults_phaserx, uint[] cloffset, uint max_offset, uint numtxgains, short[] caltonelist, short[] playbacktones, byte initcal, byte haveprevresults, byte verbose, byte dbs, byte iqiter, byte cliter, byte playbacklen, byte dbstep, byte calmode, out int[] clcorr_real, out int[] clcorr_imag, out int[] txiqcorr_real, out int[] txiqcorr_imag, out int[] rxiqcorr_real, out int[] rxiqcorr_imag, out int[] trxgainpair_txgainidx, out int[] trxgainpair_txdacgain, out int[] trxgainpair_rxgainidx, out int[] prevresults_magtxRet, out int[] prevresults_magrxRet, out int[] prevresults_phasetxRet, out int[] prevresults_phaserxRet, out byte status);
        /// <summary>
        /// Puts dacosridx before adcosridx, the reverse of q5_progAdcOsr. Both are bytes, so the
        /// compiler cannot catch a swapped positional argument.
        /// </summary>
        bool q5_progDacOsr(byte phyid, byte bandcode, ushort freq, byte bwcode, byte dacosridx, byte adcosridx, byte concmode, out byte status);
        /// <summary>
        /// The byte userparm14 to userparm16 come before the uint userparm1 to userparm13 here.
        /// q5_genericHdlr4 places its uint words first, so argument lists cannot be copied between
        /// the two.
        /// </summary>
        bool q5_dbg(byte phyid, byte userparm14, byte userparm15, byte userparm16, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, uint userparm9, uint userparm10, uint userparm11, uint userparm12, uint userparm13, out byte status);
        /// <summary>
        /// Has exactly the same parameter list, in the same order, as q5_ibfCal. Only the member
        /// name distinguishes the two calls. dacgain is the sole signed parameter.
        /// </summary>
        bool q5_dpdCal(byte phyid, byte bandcode, byte bwcode, byte concmode, byte txchmask, byte rxchmask, ushort freq, uint userparm1, uint userparm2, uint cur_tbl_idx, uint force_gain_enable, uint mcs, uint nss, ushort mpdulen, ushort ftpgcount, byte pkttype, byte ldpc, byte stbc, byte gi, byte ampdubit, byte chainmask, byte paprdchmask, sbyte dacgain, byte gainidx, byte rand, byte payloadword0, byte payloadword1, byte ftpgdatatype, byte payloadsel, byte pktbwcode, byte tpc_glut_idx, byte paprd_type, byte seed, out byte status);
        /// <summary>
        /// Most inputs have a Ret output of matching type: rxchmask, bwcode, numpkts,
        /// rxtimeoutsecs, mcs, freq, bandcode, pkttype and pktbwcode. The only new counters are
        /// crcchkcnt and crcpasscnt, both ushort, which cap at 65535 and match the width of
        /// numpkts.
        /// </summary>
        bool q5_ftpgRx(byte phyid, byte rxchmask, byte bwcode, byte bandcode, ushort numpkts, ushort rxtimeoutsecs, uint mcs, uint nss, ushort freq, byte pkttype, byte pktbwcode, byte ftpgdatatype, byte enable, byte cbstate, byte rate, byte ratebw, byte[] chainmasks, byte wifi_standard, byte txchmask, out byte status, out byte rxchmaskRet, out byte bwcodeRet, out ushort crcchkcnt, out ushort crcpasscnt, out ushort numpktsRet, out ushort rxtimeoutsecsRet, out uint mcsRet, out ushort freqRet, out byte bandcodeRet, out byte pkttypeRet, out byte pktbwcodeRet);
        /// <summary>
        /// ftpggentlvparamidx and ftpggentlvparamval are parallel arrays with no separate count
        /// parameter. Their lengths alone carry the number of entries. chainmasks is likewise a
        /// bare byte array, and the only output is a status byte.
        /// </summary>
        bool q5_ftpgTx(byte phyid, byte pkttype, byte pktsubtype, byte numusers, uint mcs, byte gi, byte bwcode, ushort mpdulen, uint nss, byte ldpc, byte stbc, byte ampdubit, byte rxchmask, byte paprdchmask, byte dpd_en, byte rand, byte seed, byte payloadword0, byte payloadword1, ushort ftpgcount, byte ftpgdatatype, byte payloadsel, ushort freq, byte pktbwcode, byte txchmask, byte pkterrtype, byte pkterrval, byte dynprichn, byte afactor, byte enable, byte cbstate, byte rate, byte ratebw, byte ibfcal_en, byte wifi_standard, byte[] chainmasks, uint schemecodeidxpri80, uint dummyruidxpri80, uint schemecodeidxsec80, uint dummyruidxsec80, uint tpcparamsi, uint txpwrshared, uint txpwrunshared, uint[] ftpggentlvparamidx, uint[] ftpggentlvparamval, ushort loglvlmask, out byte status);
        /// <summary>
        /// pkttype goes in, and the identifier of the captured packet comes out as pktid alongside
        /// the sample array. The sample count is the returned array's length, since no length
        /// output exists.
        /// </summary>
        bool q5_getCfr(byte phyid, byte pkttype, out uint[] cfr_sample, out byte pktid, out byte status);
        /// <summary>
        /// Same shape as q5_getCfr. Only the name of the sample array differs.
        /// </summary>
        bool q5_getCir(byte phyid, byte pkttype, out uint[] sample, out byte pktid, out byte status);
        /// <summary>
        /// Returns packet parameters next to the measurement: pktid, bwcode, gi, mcs and nss. This
        /// lets a caller check which packet a given rtt value belongs to. rtt itself is a ushort.
        /// </summary>
        bool q5_getRtt(byte phyid, byte pkttype, out byte pktid, out byte bwcode, out byte gi, out uint mcs, out uint nss, out ushort rtt, out byte status);
        /// <summary>
        /// Shares its full parameter list with q5_loadBdf and q5_setBw: phyid, bandcode, freq,
        /// bwcode, txchmask, rxchmask, concmode, four uint userparm words, then status.
        /// </summary>
        bool q5_initMac(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, out byte status);
        /// <summary>
        /// Adds adcosridx and dacosridx and moves txchmask and rxchmask after the four userparm
        /// words. A call written for q5_initMac therefore cannot be renamed to q5_initMac2 without
        /// reordering its arguments.
        /// </summary>
        bool q5_initMac2(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, byte txchmask, byte rxchmask, out byte status);
        /// <summary>
        /// The tone lists caltonelist and playbacktones are short arrays, while playbacklen is a
        /// separate byte. The one result beyond status is numgainscaled.
        /// </summary>
        bool q5_iterCalMultitone(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, uint numtxgains, byte txchmask, byte rxchmask, byte use_cosim_setting, byte chain, byte homechain, byte verbose, byte dtim, byte dbs, byte combine, byte iqiter, byte cliter, byte clloc, ushort isruncaltx, short[] caltonelist, short[] playbacktones, byte playbacklen, byte dbstep, byte calmode, out byte status, out byte numgainscaled);
        /// <summary>
        /// Unlike q5_combCal, this member takes no previous-result arrays and no haveprevresults
        /// flag. It returns the prevresults_ arrays as plain outputs rather than Ret echoes. Its
        /// correction outputs come in txiq, rxiq, cl order, whereas q5_combCal lists cl first.
        /// </summary>
        bool q5_iterCombCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte chcal, byte toneidx, byte cliter, byte iqiter, byte firstcaltone, byte homechain, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, uint numtxgains, ushort isruncaltx, short[] caltonelist, short[] playbacktones, byte dtim, byte chain, byte verbose, byte dbs, byte combine, byte clloc, byte playbacklen, byte dbstep, byte calmode, out int[] txiqcorr_real, out int[] txiqcorr_imag, out int[] rxiqcorr_real, out int[] rxiqcorr_imag, out int[] trxgainpair_txgainidx, out int[] trxgainpair_txdacgain, out int[] trxgainpair_rxgainidx, out int[] clcorr_real, out int[] clcorr_imag, out int[] prevresults_magtx, out int[] prevresults_magrx, out int[] prevresults_phasetx, out int[] prevresults_phaserx, out byte status);
        /// <summary>
        /// Shares its exact parameter list with q5_initMac and q5_setBw, so one argument set serves
        /// all three.
        /// </summary>
        bool q5_loadBdf(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, out byte status);
        /// <summary>
        /// Shares its exact parameter list with q5_rxFltCal, q5_RxIqCal, q5_txClCal, q5_txIqCal and
        /// q5_sysTx. In that shape, userparm1 and userparm2 come directly after freq, ahead of
        /// bwcode.
        /// </summary>
        bool q5_pkDetCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status);
        /// <summary>
        /// The agc user parameters have mixed widths: userparmagc1 is a byte input, userparmagc2 is
        /// a ushort input and userparmagc3 is a byte output. band_center_freq1 and
        /// band_center_freq2 are both ushort, like freq.
        /// </summary>
        bool q5_progAgc(byte phyid, byte bandcode, byte bwcode, byte chainmask, byte concmode, byte phymode, byte dynprichan, byte userparmagc1, ushort freq, ushort band_center_freq1, ushort band_center_freq2, ushort userparmagc2, out byte status, out byte miscflags, out byte userparmagc3);
        bool q5_progChMask(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, out byte status);
        /// <summary>
        /// Carries the channel description also passed to q5_reset and q5_genericHdlr4 (chanidx,
        /// dynprichan, phymode, chanidxext and both band centre frequencies), but returns only
        /// status.
        /// </summary>
        bool q5_progDeltaSlope(byte phyid, byte bandcode, byte bwcode, byte concmode, ushort freq, ushort band_center_freq1, ushort band_center_freq2, byte chanidx, byte dynprichan, byte phymode, byte chanidxext, byte txchmask, byte rxchmask, out byte status);
        /// <summary>
        /// The only member of the prog family shown here that returns miscflags besides status.
        /// femsetting is the sole extra input over q5_progChMask.
        /// </summary>
        bool q5_progFem(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte femsetting, out byte status, out byte miscflags);
        /// <summary>
        /// col and numcol are separate bytes beside initblidx. The signature does not bound col by
        /// numcol, so any such range check falls to the caller or the implementation.
        /// </summary>
        bool q5_progFreqDepIni(byte phyid, byte bandcode, ushort freq, uint userparm1, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte femsetting, byte initblidx, byte col, byte numcol, out byte status, out byte miscflags);
        /// <summary>
        /// ratemask and ratemask11ac are uint arrays whose lengths are not given by any count
        /// parameter. wlanmode, bandwidth and antenna are single bytes.
        /// </summary>
        bool q5_progIni(byte phyid, byte chainmask, ushort freq, uint[] ratemask, uint[] ratemask11ac, byte wlanmode, byte bandwidth, byte antenna, out byte status);
        /// <summary>
        /// Same shape as q5_progXBar: phyid, bandcode, freq, bwcode and concmode in, status out.
        /// </summary>
        bool q5_progRfa(byte phyid, byte bandcode, ushort freq, byte bwcode, byte concmode, out byte status);
        bool q5_progXBar(byte phyid, byte bandcode, ushort freq, byte bwcode, byte concmode, out byte status);
        /// <summary>
        /// The widest single-phy setup command. It combines clock indices, chain masks, TPC fields,
        /// FEM settings, tempcomp, phyresetctrl and channel data. rssidbtodbmoffset here is the
        /// same sbyte value that q5_rssiDbToDbmOffset and q5_bootSeq take on their own. Both status
        /// and miscflags come back.
        /// </summary>
        bool q5_reset(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte chanidx, byte dynprichan, uint boardid, uint userparm1, uint userparm2, byte gainidx, sbyte dacgain, byte pacfg, sbyte pdetattn, byte clpcmode, byte glutupdate, byte plutupdate, byte femsetting, int tempcomp, uint phyresetctrl, ushort band_center_freq1, ushort band_center_freq2, byte rxfemsetting, byte phymode, byte chanidxext, byte homech, byte pwrmask, byte dpdmode, byte lotype, byte phydfsenmask, sbyte rssidbtodbmoffset, byte issbsmode, ushort adfssynthfreq, out byte status, out byte miscflags);
        /// <summary>
        /// Takes only the band, frequency, bandwidth and concurrency fields, with none of the chain
        /// masks that q5_reset uses.
        /// </summary>
        bool q5_resetHw(byte phyid, byte bandcode, ushort freq, byte bwcode, byte concmode, out byte status);
        /// <summary>
        /// Selects behaviour through several byte codes (cal_mode, calcmdid, tableidx, resulttype)
        /// plus five uint userparm words. Only a status byte is returned, so any result data must
        /// be fetched by another call.
        /// </summary>
        bool q5_rxDCOCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte cal_mode, byte homech, byte dtim, byte extlna, byte extpa, byte phymode, byte calcmdid, byte tableidx, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, byte progpriorsec, byte chainidx, byte doswpp, byte resulttype, out byte status);
        /// <summary>
        /// Twelve of the range and override inputs have a Ret output of the same type: four bb/rf
        /// range i/q bytes, four ushort override i/q values and four range0 i/q bytes. init_value_i
        /// and init_value_q are the only signed inputs.
        /// </summary>
        bool q5_rxDco_HwCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte verbose, byte bb_dcoc_range, byte rf_dcoc_range, byte init_lut, uint userparm1, uint userparm2, uint userparm3, uint userparm4, ushort rf_ovrd, ushort bb_ovrd, byte bb_dcoc_rangei, byte bb_dcoc_rangeq, byte rf_dcoc_rangei, byte rf_dcoc_rangeq, ushort bb_ovrdi, ushort bb_ovrdq, ushort rf_ovrdi, ushort rf_ovrdq, byte bb_dcoc_range0i, byte bb_dcoc_range0q, byte rf_dcoc_range0i, byte rf_dcoc_range0q, int init_value_i, int init_value_q, byte chbit, byte chcal, byte rf_first, byte num_gain, byte lpbk_mode, out byte bb_dcoc_rangeiRet, out byte bb_dcoc_rangeqRet, out byte rf_dcoc_rangeiRet, out byte rf_dcoc_rangeqRet, out ushort bb_ovrdiRet, out ushort bb_ovrdqRet, out ushort rf_ovrdiRet, out ushort rf_ovrdqRet, out byte bb_dcoc_range0iRet, out byte bb_dcoc_range0qRet, out byte rf_dcoc_range0iRet, out byte rf_dcoc_range0qRet, out byte status);
        bool q5_rxFltCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status);
        bool q5_RxIqCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status);
        /// <summary>
        /// iter is a full uint while calchn, calgain and trainidx are bytes. All eight userparm
        /// words come before bwcode and the chain masks.
        /// </summary>
        bool q5_sampleCal(byte phyid, byte bandcode, ushort freq, byte calchn, byte calgain, byte trainidx, byte concmode, uint iter, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, byte bwcode, byte txchmask, byte rxchmask, out byte status);
        /// <summary>
        /// Identical parameter list to q5_initMac and q5_loadBdf.
        /// </summary>
        bool q5_setBw(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, out byte status);
        /// <summary>
        /// Each of the thirteen _stub inputs has an output of the same type named without the
        /// suffix, covering the masks, crossing, xconnection, mode, per-radio bandwidth, centre
        /// channel, primary location and both cal masks. There is no status output here, so the
        /// bool return and these echoed fields are the whole result.
        /// </summary>
        bool q5_setChannel(byte phyid, byte phy_mask_stub, byte radio_mask_stub, byte crossing_stub, byte xconnection_stub, byte mode_stub, ushort freq, uint center_channel_r0_stub, uint center_channel_r1_stub, byte bw_r0_stub, byte bw_r1_stub, byte primary_location_r0_stub, byte primary_location_r1_stub, uint cal_mask_stub, uint force_cal_mask_stub, uint userparm1, uint userparm2, byte bandcode, byte bwcode, byte txchmask, byte rxchmask, ushort band_center_freq1, ushort band_center_freq2, byte chanidx, byte dynprichan, byte rxfemsetting, byte phymode, byte femsetting, byte chanidxext, ushort adfssynthfreq, byte synthselmask, out byte phy_mask, out byte radio_mask, out byte crossing, out byte xconnection, out byte bw_r0, out byte bw_r1, out byte mode, out uint center_channel_r0, out uint center_channel_r1, out uint cal_mask, out uint force_cal_mask, out byte primary_location_r0, out byte primary_location_r1);
        /// <summary>
        /// Takes no phyid. Every parameter is a uint bitmap or flags word, and the result is a
        /// status byte.
        /// </summary>
        bool q5_setCntrls(uint dbgbitmap, uint flags, uint userbitmap1, uint userbitmap2, uint userbitmap3, uint userbitmap4, out byte status);
        /// <summary>
        /// lpmode is the only field not found in neighbouring setup commands. userparm1 and
        /// userparm2 sit between rxchmask and concmode.
        /// </summary>
        bool q5_setMode(byte phyid, byte bandcode, byte txchmask, byte rxchmask, uint userparm1, uint userparm2, byte concmode, byte lpmode, out byte status);
        bool q5_setPhyClk(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, out byte status);
        /// <summary>
        /// Mixes signed and unsigned power fields: tempcomp is int, dacgain and pdetattn are sbyte,
        /// and txpower and userparmagc2 are ushort. chanmaxregpower, chanantennamax and tpscale are
        /// uint. Both status and miscflags return.
        /// </summary>
        bool q5_setTPC(byte phyid, byte bandcode, ushort freq, int tempcomp, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte gainidx, sbyte dacgain, byte pacfg, sbyte pdetattn, byte clpcmode, byte glutupdate, byte plutupdate, byte phymode, ushort band_center_freq1, ushort band_center_freq2, uint chanmaxregpower, uint chanantennamax, uint flags, ushort txpower, ushort userparmagc2, uint tpscale, out byte status, out byte miscflags);
        bool q5_txClCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status);
        bool q5_txIqCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status);
        /// <summary>
        /// Besides phyid, only two uint userparm words are passed, and the result is a status byte.
        /// </summary>
        bool q5_warmReset(byte phyid, uint userparm1, uint userparm2, out byte status);
        /// <summary>
        /// measuredpwr is a short array accompanied by a separate byte nummeasuredpwr. Results come
        /// in parallel 2g and 5g groups, each a byte array plus ushort offset and length, and
        /// repeated for the _clpc variants. The per-band counts numfreq2g, numfreq5g, numcalpt2g
        /// and numcalpt5g are returned separately from their arrays, so the counts and array
        /// lengths are independent values.
        /// </summary>
        bool q5_TpcCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte gainidx, byte calpts, sbyte pdetattn, byte calmode, byte clpcmode, byte glutupdate, byte plutupdate, byte nummeasuredpwr, int tempcomp, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, short[] measuredpwr, out byte status, out byte miscflags, out byte numchain, out byte[] caldata2g, out ushort caldata2goffset, out ushort caldata2glength, out byte[] caldata5g, out ushort caldata5goffset, out ushort caldata5glength, out byte[] caldata2g_clpc, out ushort caldata2goffset_clpc, out ushort caldata2glength_clpc, out byte[] caldata5g_clpc, out ushort caldata5goffset_clpc, out ushort caldata5glength_clpc, out byte numfreq2g, out byte[] freq2g, out byte numfreq5g, out byte[] freq5g, out byte[] chainmasks, out byte numcalpt2g, out byte numcalpt5g, out short[] tgtpwr2g, out byte[] calpt2g, out byte[] txgains2g, out byte[] dacgains2g, out byte[] pacfg2g, out short[] tgtpwr5g, out byte[] calpt5g, out byte[] txgains5g, out byte[] dacgains5g, out byte[] pacfg5g);
        /// <summary>
        /// Returns four separate uint results named by chain 0 and 1 and by a and b, rather than an
        /// array. fixednfcalvalue is the only signed input.
        /// </summary>
        bool q5_nfCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, int fixednfcalvalue, uint itercount, uint userparm1, uint userparm2, out uint nfcalresult_ch0_a, out uint nfcalresult_ch1_a, out uint nfcalresult_ch0_b, out uint nfcalresult_ch1_b, out byte status, out byte miscflags);
        /// <summary>
        /// blocksize, numtaps and numsamplestoreadback are uint arrays without explicit lengths.
        /// freq and mhz are two separate ushort inputs at the end of the list.
        /// </summary>
        bool q5_combinedCal(byte phyid, byte bandcode, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte drmimpair, byte phymode, byte dynprichan, byte homech, byte dtim, byte extlna, byte extpa, byte issbsmode, byte calchmask, byte calmode, byte calcmdid, byte combcaltype, uint[] blocksize, uint enginesharing, uint drivetxglutidx, uint enableblockaccavg, uint dcestwindowsize, uint numofblocks, uint rxgainsettlingtime, uint txgainsettlingtime, uint txshiftsettlingtime, uint calmodesettlingtime, uint loopbacksettlingtime, uint txresiduesettlingtime, uint[] numtaps, uint fixedgain, uint numiters, uint numtxgains, uint coarselocal, uint[] numsamplestoreadback, ushort freq, ushort mhz, out byte status);
        /// <summary>
        /// Returns two parallel uint arrays and num_engines as a separate byte. No output ties
        /// num_engines to the array lengths.
        /// </summary>
        bool q5_calInfoDump(byte phyid, byte chainmask, byte bwcode, out uint[] calinfomeml32, out uint[] calinfomemu32, out byte num_engines);
        /// <summary>
        /// The forced values come as three arrays of different element types: forceddacgaindb8 as
        /// sbyte, forcedtxgainidx as byte and forcedglutidxvalues as uint. Each has its own byte or
        /// uint enable, and forcedtargetpowerdbm4 is signed.
        /// </summary>
        bool q5_forceGainMode(byte phyid, byte forcetargetpower, sbyte forcedtargetpowerdbm4, byte forcedacgain, sbyte[] forceddacgaindb8, byte[] forcedtxgainidx, uint[] forcedglutidxvalues, uint forceglutidx, byte txchmask, byte forcetxgainidx, out byte status);
        /// <summary>
        /// Takes the lookup data only as input arrays beside numentries, chainindex and
        /// channelindex, and returns just status. An array reference is passed by value in C#, so
        /// any element writes the implementation makes would be visible in the caller's arrays.
        /// </summary>
        bool q5_alutReadWrite(byte phyid, byte[] targetpowerdbm, byte[] lutgaindig, byte numentries, byte chainindex, byte channelindex, out byte status);
        /// <summary>
        /// numentries comes before lutgaindig here, while q5_alutReadWrite lists its arrays before
        /// numentries, so argument order differs between the two.
        /// </summary>
        bool q5_plutReadWrite(byte phyid, byte numentries, byte chainindex, byte channelindex, byte[] lutgaindig, out byte status);
        /// <summary>
        /// The four lookup columns are passed as arrays of different types: short, byte, sbyte and
        /// sbyte. numentries is a single byte, so at most 255 entries can be declared.
        /// </summary>
        bool q5_glutReadWrite(byte phyid, short[] lutpowermeasured, byte[] luttxgainindex, sbyte[] lutmindacgaincal, sbyte[] lutclpcerror, byte numentries, byte chainindex, byte channelindex, out byte status);
        /// <summary>
        /// calmask is a ushort here, while q5_setChannel carries cal_mask as a uint. mhz takes the
        /// place of the freq name used by most other commands.
        /// </summary>
        bool q5_channelSwitch(byte phyid, byte bandcode, byte bwcode, byte phymode, ushort mhz, ushort band_center_freq1, ushort band_center_freq2, ushort calmask, byte txchmask, byte rxchmask, byte concmode, byte dynprichan, byte homech, byte pwrmask, byte extlna, byte extpa, byte issbsmode, byte lotype, byte dpdmode, byte loadinimask, sbyte rssidbtodbmoffset, out byte status);
        /// <summary>
        /// memdata is the only data output. Its length is not tied to bank_number, burst_mode or
        /// is_32_64_bit by anything in the signature.
        /// </summary>
        bool q5_phyDbgDump(byte phyid, uint phydbgdumpoption, uint bank_number, byte burst_mode, byte mode, byte is_32_64_bit, out uint[] memdata, out byte status);
        bool q5_sendIPC(byte phyid, byte ring_idx, byte ipc_cmd, out byte status);
        /// <summary>
        /// Takes eight uint arrays, a primary and an extension array for each index 0 to 3, plus
        /// five uint params. There is no phyid, so the call is not addressed to a single phy by any
        /// parameter.
        /// </summary>
        bool q5_spurMitigation(uint[] spurfreqprichn0, uint[] spurfreqprichn1, uint[] spurfreqprichn2, uint[] spurfreqprichn3, uint[] spurfreqextchn0, uint[] spurfreqextchn1, uint[] spurfreqextchn2, uint[] spurfreqextchn3, uint param1, uint param2, uint param3, uint param4, uint param5, out byte status);
        /// <summary>
        /// Takes a start and stop address but returns only a status byte. The signature has no data
        /// output for the dumped range.
        /// </summary>
        bool q5_memDump(byte phyid, uint startaddr, uint stopaddr, out byte status);
        bool q5_AdcCaptinMem(byte phyid, byte testcase, byte txchmask, byte rxchmask, byte ddr, byte phydbgmode, byte capturemode, byte triggermode, out byte status);
        /// <summary>
        /// Accepts both a single regaddr and a regaddrarray. regsize and regflags decide nothing
        /// visible in the signature, and the values read come back in the regdata output array.
        /// </summary>
        bool q5_q5RegRead(uint regaddr, uint[] regaddrarray, uint regsize, uint regflags, out uint[] regdata, out byte status);
        /// <summary>
        /// Mirrors q5_q5RegRead, but regdata is an input array and there is no address array. Only
        /// a status byte returns.
        /// </summary>
        bool q5_q5RegWrite(uint regaddr, uint regsize, uint regflags, uint[] regdata, out byte status);
        /// <summary>
        /// Returns phybplllocked and clkswitchstatus instead of the usual status byte. The gpio and
        /// pll fields are uint words and bandcode is a byte.
        /// </summary>
        bool q5_clkSwitch(byte phyid, uint boardid, uint pllmode, uint testctrl, uint gpio2grst, uint gpio5grst, uint gpiomuxsel, byte bandcode, out byte phybplllocked, out byte clkswitchstatus);
        /// <summary>
        /// Takes band codes and types for three phys at once (a0, a1 and b), so it is configured in
        /// a single call rather than per phyid. It also takes the same sbyte rssidbtodbmoffset
        /// found on q5_reset.
        /// </summary>
        bool q5_bootSeq(byte phyid, byte bandcodephya0, byte bandcodephya1, byte bandcodephyb, byte typephya0, byte typephya1, byte typephyb, sbyte rssidbtodbmoffset, uint boardid, uint flags, out byte status);
        /// <summary>
        /// Captured samples come back as two ushort arrays, datai and dataq, which appear after
        /// status in the out order.
        /// </summary>
        bool q5_phyAdcCapture(byte phyid, byte adccompmode, ushort cap_poststore, byte chainmask, byte adctriggermode, byte chanmem, byte phydbg_mode, byte cap_fsmstate, byte cap_en_prestore, byte cap_eventnum, byte cap_stopontrig, out byte status, out ushort[] datai, out ushort[] dataq);
        /// <summary>
        /// Has no out parameters at all, so the bool return is its only result. q5_generic2 and
        /// q5_generic3 share exactly this signature.
        /// </summary>
        bool q5_generic1(byte phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8);
        bool q5_debugPhyRf(byte phyid, byte bandcode, byte bwcode, byte dbgctrl, byte txchmask, byte rxchmask, ushort freq, uint param1, uint param2, uint param3, out byte status);
        bool q5_sysTx(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status);
        bool q5_generic3(byte phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8);
        bool q5_generic2(byte phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8);
        /// <summary>
        /// Differs in order from the shared calibration shape: userparm1 and userparm2 follow
        /// concmode, and enablespurmit sits between them and the chain masks.
        /// </summary>
        bool q5_sysRx(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, uint userparm1, uint userparm2, byte enablespurmit, byte txchmask, byte rxchmask, out byte status);
        /// <summary>
        /// Each of the fourteen typed scalar and array inputs, from uvar8 to data512, has a Ret
        /// output of the same type, covering signed and unsigned 8, 16 and 32 bit values. result is
        /// the only output without a matching input, and it pairs with the ping word.
        /// </summary>
        bool q5_ping(uint ping, byte uvar8, byte[] uarray8, ushort uvar16, ushort[] uarray16, uint uvar32, uint[] uarray32, sbyte var8, sbyte[] array8, short var16, short[] array16, int var32, int[] array32, byte[] data256, byte[] data512, out uint result, out byte uvar8Ret, out byte[] uarray8Ret, out ushort uvar16Ret, out ushort[] uarray16Ret, out uint uvar32Ret, out uint[] uarray32Ret, out sbyte var8Ret, out sbyte[] array8Ret, out short var16Ret, out short[] array16Ret, out int var32Ret, out int[] array32Ret, out byte[] data256Ret, out byte[] data512Ret);
        /// <summary>
        /// Sets the same sbyte offset that q5_reset and q5_bootSeq carry within larger parameter
        /// lists.
        /// </summary>
        bool q5_rssiDbToDbmOffset(byte phyid, sbyte rssidbtodbmoffset, out byte status);
        /// <summary>
        /// Pairs the ping and ping2 words with result, and the ping2_data_req array with
        /// ping2_data_rsp. There is no status byte.
        /// </summary>
        bool q5_ping2(uint ping, uint ping2, uint[] ping2_data_req, out uint result, out uint[] ping2_data_rsp);
        bool q5_loadM3(byte phyid, out byte status);
        /// <summary>
        /// The settling times use the same names as in q5_combinedCal. numofblocks1 and
        /// numofblocks2 are ushort here, whereas q5_combinedCal takes numofblocks as uint.
        /// </summary>
        bool q5_pdcCal(byte phyid, byte bandcode, byte bwcode, byte p1nstep, byte p1nmax, byte p2nmax, byte calchmask, byte calcmdid, byte caltxgain, byte calrxgain, byte calcurvefitblocks1, byte calcurvefitblocks2, ushort numofblocks1, ushort numofblocks2, uint fixedgain, uint pdcdelay1, uint pdcdelay2, uint pdcdelay3, uint calstepsize1, uint calstepsize2, uint rxgainsettlingtime, uint txgainsettlingtime, uint txshiftsettlingtime, uint calmodesettlingtime, uint loopbacksettlingtime, uint txresiduesettlingtime, out byte status);
        /// <summary>
        /// Takes no phyid. freq is echoed as freqRet, and measuretype is returned beside status.
        /// </summary>
        bool q5_rdBench(ushort cmd, ushort freq, uint pwr, out byte status, out byte measuretype, out ushort freqRet);
        bool q5_ibfCal(byte phyid, byte bandcode, byte bwcode, byte concmode, byte txchmask, byte rxchmask, ushort freq, uint userparm1, uint userparm2, uint cur_tbl_idx, uint force_gain_enable, uint mcs, uint nss, ushort mpdulen, ushort ftpgcount, byte pkttype, byte ldpc, byte stbc, byte gi, byte ampdubit, byte chainmask, byte paprdchmask, sbyte dacgain, byte gainidx, byte rand, byte payloadword0, byte payloadword1, byte ftpgdatatype, byte payloadsel, byte pktbwcode, byte tpc_glut_idx, byte paprd_type, byte seed, out byte status);
        /// <summary>
        /// The error code and three data words are uint, and the result is a status byte.
        /// </summary>
        bool q5_genError(uint errorcode, uint errordata1, uint errordata2, uint errordata3, out byte status);
        /// <summary>
        /// A single mask goes in and a uint result comes out, with no status byte.
        /// </summary>
        bool q5_psMask(uint psmask, out uint result);
        bool q5_clpc(byte phyid, byte bwcode, byte txchmask, byte rxchmask, byte lgenable, byte clpcmode, byte cfgrevert, out byte status);
        bool q5_phyDACCal(byte phyid, byte bwcode, byte txchmask, byte rxchmask, byte calcmdid, out byte status);
        /// <summary>
        /// Many sweep settings are passed as start, end and step triples: dacgain, paconfig and the
        /// pwrgain arrays for legacy and 11ac. The step values are signed, so a descending sweep is
        /// expressible. The arrays datarates, powerdbm, fec and dcm stand beside the uint
        /// userentries count, which nothing in the signature ties to their lengths.
        /// </summary>
        bool q5_macTx(byte phyid, byte txmode, byte chainmask, byte wlanmode, ushort freq, ushort band_center_freq2, byte bandwidth, byte gi, byte antenna, byte enani, byte scrambleroff, byte aifsn, byte broadcast, byte agc, byte shortguard, byte dutycycle, byte npattern, byte phymode, uint flags, uint ir, uint pktsz, ushort numpkts, ushort txpattern, byte clpcmode, byte gainidx, sbyte dacgain, sbyte dacgainend, sbyte dacgainstep, byte paconfig, byte paconfigend, byte paconfigstep, byte dtim, byte dpdmode, byte lotype, byte dynprichan, uint[] ratemask, uint[] ratemask11ac, uint ratemaskac160, int[] pwrgainstart, int[] pwrgainend, int[] pwrgainstep, int[] pwrgainstart11ac, int[] pwrgainend11ac, int[] pwrgainstep11ac, byte[] bssid, byte[] txstation, byte[] rxstation, ushort txpower, uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask, uint npackets, uint txtime, uint macidmask, uint peeridmask, uint queueidmask, uint packettypemask, uint packetgentimerinterval, uint packetposttimerinterval, uint npacketsperpeer, uint npacketsperqueue, uint posttoringmask, uint npacketpostloops, uint minpacketdatalen, uint maxpacketdatalen, uint ipchecksum, uint ipttl, byte nodeid, byte rate, byte forcecal, byte version, uint wifistandard, uint nss, uint userentries, uint[] datarates, uint[] powerdbm, uint[] fec, uint[] dcm, uint phyresetctrl, ushort ratebitindex, byte[] datapattern, out byte status);
        /// <summary>
        /// Returns a Ret echo for many inputs, including rxmode, nodeid, numpkts, freq, the rate
        /// masks, the delays, diag fields, rxtime, macidmask, packettypemask, flags and
        /// band_center_freq2. New results include crcpackets, secerrpkt, rssiindbm1 and per-rate
        /// count arrays. phymode, opmode and userparm14 appear only as outputs here.
        /// </summary>
        bool q5_macRx(byte phyid, byte rxmode, byte chainmask, byte wlanmode, ushort freq, ushort band_center_freq2, byte bandwidth, byte antenna, byte enani, byte ack, byte broadcast, byte lpl, byte antswitch1, byte antswitch2, ushort spectralscan, ushort noisefloor, ushort[] regdmn, uint expectedpkts, uint otpwriteflag, uint flags, uint[] ratemask, uint[] ratemask11ac, uint ratemaskac160, byte[] bssid, byte[] txstation, byte[] rxstation, ushort numpkts, uint nss, uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask, uint rxtime, uint macidmask, uint packettypemask, uint wifistandard, ushort ratebitindex, byte synth, byte nodeid, out byte status, out byte rxmodeRet, out byte nodeidRet, out ushort numpktsRet, out ushort freqRet, out byte phymode, out byte opmode, out byte enablepauseunpause, out byte userparm14, out uint rssiindbm1, out uint crcpackets, out uint secerrpkt, out uint[] ratemaskRet, out uint[] ratemask11acRet, out uint ratemaskac160Ret, out uint[] ratecnt, out uint[] ratecnt11ac, out uint[] rateshortg, out uint[] rateshortg11ac, out uint startdelayRet, out uint exitdelayRet, out uint diagtimerintervalRet, out uint diagmaskRet, out uint rxtimeRet, out uint macidmaskRet, out uint packettypemaskRet, out uint chanmaxregpower, out uint chanantennamax, out uint chanflags, out uint flagsRet, out ushort band_center_freq2Ret);
        /// <summary>
        /// Like the q5_mac members that follow, it reports through a single uint result rather than
        /// a status byte.
        /// </summary>
        bool q5_macWlanGlobal(uint ratecode, uint mcs, uint nss, uint sifsburstenable, uint keyid, uint keytype, uint packettype, uint mediumtype, uint guardtypemask, uint txchainmask, uint rxchainmask, uint ng, uint codebook, uint nr, uint swpacketcsummode, uint rxpcuecodisablemacidmask, uint txpcuecodisablemacidmask, uint pktextension, uint wlanglobalenable, byte bandwidth, byte bwcode, out uint result);
        bool q5_macWlanCtrl(uint macidmask, uint nodeidmask, uint peeridmask, uint queueidmask, uint cmembufferbaseaddress, uint cmembuffersize, byte nmac, byte wlanconfigonhost, byte wlanconfigontarget, byte ppdupostmode, byte coldboot, byte issbsmode, out uint result);
        /// <summary>
        /// Most timing and limit fields are uint, but numpkts and txpattern are ushort. The four
        /// host or target selectors are bytes.
        /// </summary>
        bool q5_macTxCtrl(uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask, uint txtime, uint nodeidmask, uint macidmask, uint peeridmask, uint queueidmask, uint packettypemask, uint packetgentimerinterval, uint packetposttimerinterval, uint npacketsperpeer, uint npacketsperqueue, uint posttoringmask, uint npacketpostloops, uint minidlebuffercountforpacketgen, uint naklimitforpacketgen, uint acktonakratiolimitforpacketgen, uint scheduledgenerateddelta, uint stopifnakackratio, uint stopifnumnak, uint endonfatalerror, uint delayendonfatalerror, uint minpacketdatalen, uint maxpacketdatalen, uint packetdatalenstep, uint ipchecksum, uint ipttl, uint enableswirqpostingformacidmask, uint nppduperisr, ushort numpkts, ushort txpattern, byte packetgenonhost, byte packetgenontarget, byte waitfornodeidmask, byte extendedperfmode, out uint result);
        /// <summary>
        /// loopbackrxpackets is a ushort count and loopbackrxpacketsmode is a separate byte, so a
        /// count and its mode are set independently.
        /// </summary>
        bool q5_macRxCtrl(uint startdelay, uint exitdelay, uint rxmonitortimerinterval, uint wlanmonitortimerinterval, uint rxtime, uint nodeidmask, uint macidmask, uint packettypemask, uint endonfatalerror, uint delayendonfatalerror, ushort numpkts, ushort loopbackrxpackets, byte packetgenontarget, byte packetgenonhost, byte loopbackrxpacketsmode, out uint result);
        bool q5_macDiagCtrl(uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask, uint endonfatalerror, uint delayendonfatalerror, uint wlanstatsinterval, uint ministatsinterval, byte clearstats, byte monitorhwlpstate, out uint result);
        /// <summary>
        /// The smallest mac control command: testctrl and exitdelay in, a uint result out.
        /// </summary>
        bool q5_macRunCtrl(uint testctrl, uint exitdelay, out uint result);
        bool q5_macTxQueue(byte txqueuehwsch, byte txqueuetqm, byte txqueuetcl, out uint result);
        bool q5_macNodeInfo(byte nnodes, byte nodeid, byte bssnodeid, byte nnodemacinfo, out uint result);
        /// <summary>
        /// ipv6addr is a uint array and bssid a byte array, with no length parameters. ipv4addr and
        /// ipport are plain uint words.
        /// </summary>
        bool q5_macNodeMacInfo(byte nodeid, byte macid, byte isbss, byte bsscolor, uint ipv4addr, uint[] ipv6addr, uint ipport, byte[] bssid, byte tableidx, out uint result);
        /// <summary>
        /// The dlofdmarualloc fields are flattened per bandwidth band: one for 20, two for 40, four
        /// for 80 and eight for 160. The preamble puncture patterns are likewise eight separate
        /// uint words. tidaggrmask is the only array besides bssid.
        /// </summary>
        bool q5_macCtrlMacCfg(byte tableidx, byte macid, byte setmacaddr, byte dlofdmaenable, byte[] bssid, byte bandcode, byte bandwidth, uint dlofdmarualloc020, uint dlofdmarualloc040band0, uint dlofdmarualloc040band1, uint dlofdmarualloc080band0, uint dlofdmarualloc080band1, uint dlofdmarualloc080band2, uint dlofdmarualloc080band3, uint dlofdmarualloc160band0, uint dlofdmarualloc160band1, uint dlofdmarualloc160band2, uint dlofdmarualloc160band3, uint dlofdmarualloc160band4, uint dlofdmarualloc160band5, uint dlofdmarualloc160band6, uint dlofdmarualloc160band7, ushort band_center_freq1, ushort band_center_freq2, uint phyresetctrl, byte dynprichan, byte ng2_burst_num, byte nppdupersifsburst, byte cts2selfenable, byte hesigbdcmenable, byte hesigbmcs, byte bw80centerruindication, byte rttenable, byte cirenable, byte cfrenable, byte suerppduenabled, byte hectrloverwrite, uint regulatorypmax, uint noisefloorbias, uint rssicomb, uint preamblepuncturepattern0, uint preamblepuncturepattern1, uint preamblepuncturepattern2, uint preamblepuncturepattern3, uint preamblepuncturepattern4, uint preamblepuncturepattern5, uint preamblepuncturepattern6, uint preamblepuncturepattern7, byte multitidmode, byte preamblepunctureenable, byte obsspdenable, byte bsscolor, uint txopduration, uint[] tidaggrmask, ushort obsstxpower, ushort obssalttxpower, uint obssaltrssi, uint obssprirssi, uint obsspdthreshold, uint obssemuphyrssi, uint lifetimeexpiry, uint lifetimeexpiryqueueidmask, uint lifetimeexprefclock, ushort noisefloor, byte mbssidenable, out uint result);
        bool q5_macBufCfg(uint astentrysize, uint nastentries, uint packetbuffersize, uint nwbmidlepacketbuffers, uint linkbuffersize, uint nwbmidlelinkbuffers, uint msduextbuffersize, uint nwbmmsduextbuffers, uint packetswbuffersize, uint nwbmswpacketbuffers, uint initpacketbuffer, uint initpacketbufferpattern, out uint result);
        /// <summary>
        /// Each sweep dimension is a low and high byte pair, for mcs, nss, protocol, bandwidth,
        /// ampdu, amsdu, packets per queue and packet size. A range is therefore limited to 0
        /// through 255.
        /// </summary>
        bool q5_macTxSweep(byte sweepmcslow, byte sweepmcs, byte sweepnsslow, byte sweepnss, byte sweepprotocollow, byte sweepprotocol, byte sweepbandwidthlow, byte sweepbandwidth, byte sweepampdulow, byte sweepampdu, byte sweepamsdulow, byte sweepamsdu, byte sweeppacketsperqueuelow, byte sweeppacketsperqueue, byte sweeppacketsizelow, byte sweeppacketsize, out uint result);
        /// <summary>
        /// values is a single uint despite the plural name and the ushort nlen beside it. The
        /// signature passes no array, so nlen does not describe an array length here.
        /// </summary>
        bool q5_macPeerCbf(byte nodeid, byte macid, ushort nlen, uint values, out uint result);
        /// <summary>
        /// Same nlen and single uint values pairing as q5_macPeerCbf, keyed by txcontrolid instead
        /// of node and mac ids.
        /// </summary>
        bool q5_macCtrlTxControl(ushort txcontrolid, ushort nlen, uint txcontrolvalue, uint values, out uint result);
        bool q5_macPeerPktType(uint packettype, uint guardtypemask, uint pktextension, byte nodeid, byte macid, byte packetintegritycheck, out uint result);
        bool q5_macPeerRate(byte nodeid, byte macid, byte rate, byte mediumprottype, uint mcs, uint nss, out uint result);
        /// <summary>
        /// ampdumaxsize is a uint while amsdumaxsize is a byte. The two aggregation limits
        /// therefore have very different ranges.
        /// </summary>
        bool q5_macPeerAggr(uint ampdumaxsize, uint windowsize, byte nodeid, byte macid, byte enableampdu, byte enableamsdu, byte amsdumaxsize, out uint result);
        bool q5_macPerfMode(uint txperformancemodemaxnumpackets, uint txperformancemodemaxpacketsize, byte txperformancemodeenable, byte rxperformancemodeenable, out uint result);
        bool q5_macPeerMisc(byte nodeid, byte macid, byte qosen, byte noack, uint targetmpduqueuecount, byte rxdecaptype, byte dynprichan, byte ppdupostmode, out uint result);
        bool q5_macPeerMu(byte nodeid, byte macid, byte muenable, byte groupid, byte userpos, out uint result);
        /// <summary>
        /// The RU start and end positions come in pairs for 20, 40, 80 and 160, the same eight
        /// fields that q5_macPeerCfg carries.
        /// </summary>
        bool q5_macPeerRu(uint rupositionstart020, uint rupositionend020, uint rupositionstart040, uint rupositionend040, uint rupositionstart080, uint rupositionend080, uint rupositionstart160, uint rupositionend160, byte nodeid, byte macid, out uint result);
        bool q5_macPeerLink(byte nodeid, byte macid, byte ldpc, byte stbc, byte dcmtesttype, out uint result);
        /// <summary>
        /// The key is passed as eight uint words and the mic as four, giving 256 and 128 bits in
        /// total. The caller splits longer key material into these words itself.
        /// </summary>
        bool q5_macPeerSecurity(uint keytype, uint keyid, uint keyval_31_0, uint keyval_63_32, uint keyval_95_64, uint keyval_127_96, uint keyval_159_128, uint keyval_191_160, uint keyval_223_192, uint keyval_255_224, uint mic_31_0, uint mic_63_32, uint mic_95_64, uint mic_127_96, byte nodeid, byte macid, out uint result);
        /// <summary>
        /// Same nodeid, macid, nlen and single uint values shape as q5_macPeerCbf.
        /// </summary>
        bool q5_macPeerSnr(byte nodeid, byte macid, ushort nlen, uint values, out uint result);
        /// <summary>
        /// ng2_burst_num also appears on q5_dcm and q5_macCtrlMacCfg. nr, ng and codebook repeat
        /// fields of q5_macWlanGlobal.
        /// </summary>
        bool q5_macPeerSounding(byte nodeid, byte macid, byte soundingseqenable, byte ng2_burst_num, uint nr, uint ng, uint codebook, uint aid, out uint result);
        /// <summary>
        /// Most trigger-frame fields are bytes, while the ofdma and uora configuration words,
        /// numofheltf, spatialreuse, hesigareserved and peduration are uint. aptxpower and nlen are
        /// ushort.
        /// </summary>
        bool q5_macTrigFrameMacCfg(byte tableidx, byte macid, byte ulofdmaenable, byte uoraenable, byte ulofdmaenableusermask, byte triggertype, byte cascadeindication, byte csreqd, uint ofdmatrigconfig0, uint ofdmatrigconfig1, uint uoraobocfg1, uint uoraobocfg2, uint ofdmabartype, ushort nlen, byte uplinkbw, byte giandltf, uint numofheltf, ushort aptxpower, byte mumimoltfmode, byte uplinkstbc, uint spatialreuse, uint hesigareserved, uint peduration, byte ldpcextrasymbol, byte pktextn, byte doppler, byte nuserconfig, out uint result);
        bool q5_macTrigFrameUsrCfg(byte nodeid, byte peerseqnum, byte enabletf, byte uplinkcodingtype, uint ruallocationnonprimary, uint ruallocation, uint uplinkmcs, uint ssallocation, uint rssiindbm1, uint mpdumuspacingfactor, uint tidaggrlimit, uint preferredac, uint psdulength, uint uoraaid, byte uplinkdcm, byte tableidx, out uint result);
        /// <summary>
        /// Bundles fields that the narrower peer commands set separately: the key and mic words of
        /// q5_macPeerSecurity, the RU pairs of q5_macPeerRu, the aggregation limits of
        /// q5_macPeerAggr and the mu group fields of q5_macPeerMu. The parameter names match across
        /// these members.
        /// </summary>
        bool q5_macPeerCfg(byte nodeid, byte macid, byte peerseqnum, byte isbsspeer, uint packettype, uint keytype, uint keyid, uint keyval_31_0, uint keyval_63_32, uint keyval_95_64, uint keyval_127_96, uint keyval_159_128, uint keyval_191_160, uint keyval_223_192, uint keyval_255_224, uint mic_31_0, uint mic_63_32, uint mic_95_64, uint mic_127_96, uint aid, uint queueidmask, byte groupid, byte userpos, byte ieee80211qpcp, byte responsetype, byte mediumprottype, byte enableampdu, byte amsdumaxsize, byte qosen, byte enableamsdu, byte bandwidth, byte noack, byte ldpc, uint ampdumaxsize, uint ratecode, uint txchainmask, uint windowsize, uint rcflags, uint nondatarc, uint ratecodebc, uint ratecodemc, uint bursttxoplimit, byte stbc, byte dcmtesttype, byte rxdecaptype, byte peerinfoidx, uint guardtypemask, uint ltfsize, uint pktextension, uint rupositionstart020, uint rupositionend020, uint rupositionstart040, uint rupositionend040, uint rupositionstart080, uint rupositionend080, uint rupositionstart160, uint rupositionend160, byte peerinfonum, byte userparm15, ushort txpower, uint steering_mask, uint txbfofdma, uint multiprefetch, out uint result);
        /// <summary>
        /// A reduced peer configuration holding the queue, ltf and response fields. The two uint
        /// words come first, before the byte ids.
        /// </summary>
        bool q5_macPeerCfgOne(uint queueidmask, uint ltfsize, byte nodeid, byte macid, byte isbsspeer, byte responsetype, byte mediumprottype, byte qosen, byte ieee80211qpcp, byte rxdecaptype, out uint result);
        /// <summary>
        /// Every statistic is a separate uint output, so each call returns one snapshot of
        /// thirty-one counters for the given phyid, nodeid and macid. rssiindbm1 is also reported
        /// as a uint.
        /// </summary>
        bool q5_macTxStats(byte phyid, byte nodeid, byte macid, out uint msdus_queued, out uint mpdus_queued, out uint ppdus_posted, out uint ppdus_reaped, out uint ppdus_tx_ok, out uint mpdus_tried, out uint mpdus_acked_removed, out uint msdus_acked_removed, out uint ppdu_resp_rx_tout, out uint prot_resp_rx_tout, out uint ack_rcvd, out uint ba_64_rcvd, out uint ba_256_rcvd, out uint cts_rcvd, out uint urun_bw_mpdu, out uint urun_within_mpdu, out uint sch_cmd_success, out uint sch_cmd_fail, out uint flush_rcvd, out uint excessive_reques, out uint cmd_ring_stalled, out uint sifs_burst, out uint sifs_burst_pause, out uint ndpa_posted, out uint ndp_posted, out uint ndp_acked, out uint ndp_error, out uint cbf_received, out uint checksum_fail_cnt, out uint rssiindbm1);
        /// <summary>
        /// subcase, ppdupostmode, method and socretflag are the same trailing byte fields that
        /// q5_macBeacon takes.
        /// </summary>
        bool q5_macLowPwrSta(uint macidmask, uint npackets, uint packettypemask, uint packettype, byte subcase, byte ppdupostmode, byte method, byte socretflag, out uint result);
        bool q5_macBeacon(uint macidmask, uint nodeidmask, uint npackets, uint packettypemask, uint packettype, uint bcninterval, uint dtimperiod, uint bcnmissinterval, uint bcnlenmismatchinterval, uint bcnhashmismatchinterval, uint mgmtpackettypemask, uint mgmtpacketgentimerinterval, uint mgmtnodeidmask, uint mgmtmacidmask, uint mgmtqueueidmask, byte subcase, byte ppdupostmode, byte method, byte socretflag, out uint result);
        /// <summary>
        /// inputmsgbody is a uint array with a separate ushort nlen. pta_mode and pta_en are byte
        /// arrays of unstated length.
        /// </summary>
        bool q5_macCoex(uint coextestid, uint macidmask, uint gpm_pkt_cnt, uint coexmode, byte coexenable, byte mci_dis, byte use_2x2_mode, byte wlan_weight_group, byte force_wait_ba, byte conc_tx, byte bt_shared_ant_mask, byte wl_tx_pri_allows_bt_tx_shared_ant, byte wl_tx_pri_allows_bt_rx_shared_ant, byte bt_tx_pri_allows_wl_tx_shared_ant, byte bt_rx_pri_allows_wl_tx_unshared_ant, byte cca_thresh_en_bt, byte cca_thresh_en_lte, byte inputmsgtype, ushort nlen, uint[] inputmsgbody, uint gpm_wait_timeout, uint disable_timestamp, uint coex_param1_pmh, uint coex_param1_lcmh, uint coex_param1_lmh, uint x_header, uint x_body, byte[] pta_mode, byte[] pta_en, byte low_pri_slice_enable, byte hi_pri_slice_enable, out uint result);
        /// <summary>
        /// Four byte values go in (start, stop, quit and exit) and a uint result comes out.
        /// </summary>
        bool q5_macTskCtrl(byte startval, byte stopval, byte quitval, byte exitval, out uint result);
        /// <summary>
        /// Repeats many q5_ftpgTx fields, including the parallel ftpggentlvparamidx and
        /// ftpggentlvparamval arrays and chainmasks. It adds mac-side ids, timers and forced gain
        /// values, and reports through a uint result instead of a status byte.
        /// </summary>
        bool q5_macPhyFtpg(byte phyid, uint requestid, uint sequencen, uint phytimerinterval, uint ftpgtestid, uint ftpgtesttime, uint npackets, uint macidmask, uint startdelay, uint ftpgctrl0, uint ftpgctrl1, uint testid, uint ftpgseqnum, uint mcs, uint nss, uint crccountm, uint tpcparamsi, uint txpwrshared, uint txpwrunshared, uint schemecodeidxpri80, uint dummyruidxpri80, uint schemecodeidxsec80, uint dummyruidxsec80, uint[] ftpggentlvparamidx, uint[] ftpggentlvparamval, uint drmgainctrl, uint dcmgainctrl, uint phycalmask, ushort mpdulen, ushort ftpgcount, ushort loglvlmask, ushort freq, ushort bandcenterfreqphya, ushort bandcenterfreqphyb, ushort trig2txdelay, byte coldboot, byte pdmemdump, byte eneventlog, byte setphybw, byte issbsmode, byte targetuser, byte pkttype, byte pktsubtype, byte numusers, byte dcm2, byte hesigbminmcs, byte bwcode, byte ldpc, byte stbc, byte gi, byte ampdubit, byte rxchmask, byte paprdchmask, byte dpd_en, byte payloadword0, byte payloadword1, byte ftpgdatatype, byte pktbwcode, byte txchmask, byte pkterrtype, byte pkterrval, byte dynprichn, byte afactor, byte enable, byte rand, byte seed, byte payloadsel, byte cbstate, byte rate, byte ratebw, byte ibfcal_en, byte wifi_standard, byte[] chainmasks, byte heuplinkuserrustartidx, byte heuplinkuserrusize, byte usecenterru, byte forcedmode, byte forceddacgainval, byte forcedtxgainidxval, byte forcedtargetpwrval_dbm4, byte phydbgmode, byte phymode, byte bandcode, byte txppm, byte puncpattern, out uint result);
        /// <summary>
        /// Mixes scalar counters with per-user arrays (uplink_data_msdus_user_cnt and similar) and
        /// per-category histograms such as mcs_rxstats, bw_rxstats and nss_rxstats. status is a
        /// byte output placed in the middle of the list rather than at the end.
        /// </summary>
        bool q5_macRxStats(byte phyid, byte nodeid, byte macid, out uint data_msdus_cnt, out uint data_mpdus_cnt, out uint uplink_data_msdus_cnt, out uint[] uplink_data_msdus_user_cnt, out uint uplink_qos_null_data_mpdus_cnt, out uint[] uplink_qos_null_data_mpdus_user_cnt, out uint uplink_mgmt_mpdus_cnt, out uint[] uplink_mgmt_mpdus_assoc_req_user_cnt, out uint non_data_msdus_cnt, out uint non_data_mpdus_cnt, out uint rx_ovfl_errs, out uint tkip_mic_errs, out uint decrypt_errs, out uint fcs_errs, out uint mpdu_errs, out uint[] preamble_type_stats, out uint rssicombppdu, out uint rssicomb, out uint rssicombreset, out uint mpdu_cnt, out uint ampdu_cnt, out uint filter_in_cnt, out uint filter_out_cnt, out uint overflow_cnt, out uint fcs_fail_cnt, out uint beacon_pkt_cnt, out uint ofdm_pkt_cnt, out uint cck_pkt_cnt, out uint sample_cnt, out uint cbf_received, out uint checksum_fail_cnt, out ushort msdu_length_rxstats, out byte status, out byte ast_index_not_found, out byte ast_index_timeout, out byte nsts_rxstats, out byte stbc_rxstats, out byte encrypted_rxstats, out byte ldpc_rxstats, out byte txbf_vht_rxstats, out byte txbf_he_rxstats, out byte control_packet, out uint[] mcs_rxstats, out uint[] encrypt_type_rxstats, out uint[] key_id_rxstats, out uint[] tid_rxstats, out uint[] bw_rxstats, out uint[] trigger_type, out uint[] pream_rxstats, out uint[] sgi_rxstats, out uint[] nss_rxstats, out byte classify_match);

        /// <summary>
        /// Takes an ipPort string and returns bool, while DisableTpcPreMeasure takes nothing. The
        /// two share no state visible in their signatures.
        /// </summary>
        bool EnableTpcPreMeasure(string ipPort);
        bool DisableTpcPreMeasure();

        /// <summary>
        /// Same signature as CallRfSwitch, with freq and chainMask as uint and the port as int.
        /// SetQcmbrPort instead takes the port as a string.
        /// </summary>
        void CallRfSwitchIfAvailble(int qcmbrPort, uint freq,
                                    uint chainMask);

        void CallRfSwitch(int qcmbrPort, uint freq,
                          uint chainMask);

        /// <summary>
        /// Takes the port as a string, while CallRfSwitch and CallRfSwitchIfAvailble take qcmbrPort
        /// as an int.
        /// </summary>
        void SetQcmbrPort(string qIpPort);

        /// <summary>
        /// The DiagType and UseQpst choices only apply to this connect path. ConnectNORTENIX returns a
        /// resourceId that ConnectUserTransportDLL takes as input.
        /// </summary>
        void Connect(Phone.TargetType type, string comPort, bool UseQpst,
                     Phone.DiagType dtype);

        /// <summary>
        /// comPort is a string, as in Connect, but this member takes no UseQpst or DiagType
        /// argument.
        /// </summary>
        void ConnectNORTENIX(Phone.TargetType type, string comPort,
                         out string resourceId);

        /// <summary>
        /// Both arguments are strings. The first is the resourceId produced by ConnectNORTENIX.
        /// </summary>
        void ConnectUserTransportDLL(string resourceId, string userTransPortDll);

        /// <summary>
        /// Takes no arguments, so it cannot target one of several connections by parameter.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// The names and paths are passed as byte arrays rather than strings, so the caller chooses
        /// their text encoding. timeOut and ssid are uint, and NVMemOption is an int.
        /// </summary>
        void LoadDUT(byte[] DLLname, byte[] refDesignPath, byte[] refDesign,
                     byte[] broadDataFName, int NVMemOption, uint ssid,
                     uint timeOut);

        /// <summary>
        /// Returns an int, while SetUpListModeOPC returns nothing. Only the first gives the caller
        /// a value to check.
        /// </summary>
        int SetUpListMode();

        void SetUpListModeOPC();

        /// <summary>
        /// All three durations are int milliseconds by name. Negative values are representable
        /// because the type is signed.
        /// </summary>
        void ListModeGo(int measurementOffsetMsec, int measurementDurationMsec,
                        int segmentDurationMsec);

        /// <summary>
        /// Power control goes through a TxPowerControlMode plus a double powerLevel, alongside
        /// separate uint gain and digitalGain values. txChain is an int, whereas the detail setups
        /// take a chain mask type.
        /// </summary>
        void SetUpTx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState,
                     Phone.WLAN_DataRate rate, bool ldpcRate, bool short11b_nGuard,
                     TxPowerControlMode pwrCtlMode, double powerLevel,
                     uint gain, uint digitalGain, DPDSetting dpdMode,
                     ushort payloadSize, int txChain);

        /// <summary>
        /// Overloaded with a uint form. Passing an AntennaSetting value selects this one, and
        /// passing a uint selects the other.
        /// </summary>
        void SetUpAntenna(AntennaSetting antenna);

        void SetUpAntenna(uint antenna);

        /// <summary>
        /// Every selector is uint, except dualCarrierModulation and enANI, which are bool.
        /// </summary>
        void SetUpRate2(uint wifiStandard, uint phyId, uint rate, uint rateBw,
                        uint nss, uint ppduType, bool dualCarrierModulation,
                        bool enANI);

        void SetUpTxPowerSourceOption(WCN3660TxPowerSource txPwrSrc);

        /// <summary>
        /// The measured power comes back as a single double txPower. SetUpTxDetail2 and
        /// OfdmaSetUpTxDetail return a double array instead. digitalGain is signed here while gain
        /// is uint.
        /// </summary>
        void SetUpTxDetail(uint channel, uint channel2,
                           Phone.WLAN_Gen6_ChannelBondingState cbState,
                           Phone.WLAN_DataRate rate, TxPowerMode pwrMode,
                           Phone.WLAN_TX_Mode txMode,
                           Phone.WLAN_CHAIN_MASK txChainMask, double powerLevel,
                           uint gain, int digitalGain, uint PASetting, uint payLoadSize, 
                           bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, 
                           uint aggregation, DPDSetting dpdMode,
                           HCSetting HC_Enable, int ifs, uint dutyCycle,
                           TxDataPattern nPattern, byte[] pattern,
                           bool broadcastMode, uint nPacket, uint iAIFSN,
                           bool scramblerDisable, out double txPower
            );

        /// <summary>
        /// Takes a uint phyId and a file name, unlike q5_phyDbgDump which returns the data in
        /// memory. PhyDbgDump2 takes a PhyID value instead.
        /// </summary>
        bool PhyDbgDump(uint phyId, string fileName);

        /// <summary>
        /// channel and channel2 are doubles here, while SetUpTxDetail uses uint. The chain mask is
        /// a plain uint rather than Phone.WLAN_CHAIN_MASK. txPower returns as an array rather than
        /// a single double.
        /// </summary>
        void SetUpTxDetail2(uint wifiStandard, uint phyId, double channel,
                            double channel2,
                            Phone.WLAN_Gen6_ChannelBondingState cbState,
                            uint phy165Mode, Phone.WLAN_UniversalDataRate rate,
                            Phone.WLAN_UniversalRateBW rateBw,
                            Phone.WLAN_UniversalNSS nss, TxPowerMode pwrMode,
                            Phone.WLAN_TX_Mode txMode, uint chainMask,
                            double powerLevel, uint gain, int digitalGain,
                            uint PAcfg, uint payLoadSize, bool ldpcRate,
                            bool stbcMode, uint aggregation, DPDSetting dpdMode,
                            HCSetting HC_Enable, int ifs, uint dutyCycle,
                            TxDataPattern nPattern, byte[] pattern,
                            uint nPacket, bool broadcastMode, uint AIFSN,
                            bool scramblerDisable, bool ackRequest,
                            Phone.WLAN_UniversalGuardInterval guardInterval,
                            uint ppduType, bool dualCarrierModulation,
                            out double[] txPower
            );

        /// <summary>
        /// Adds OFDMA-specific fields (linkDirection, preFecPad, ldpcExtraSymbol, packetExtension)
        /// to the SetUpTxDetail2 set. The guard interval is moved earlier in the list. txPower is
        /// again an array.
        /// </summary>
        void OfdmaSetUpTxDetail(uint wifiStandard, uint phyId, double channel,
                                double channel2,
                                Phone.WLAN_Gen6_ChannelBondingState cbState,
                                uint phy165Mode,
                                Phone.WLAN_UniversalDataRate rate,
                                Phone.WLAN_UniversalRateBW rateBw,
                                Phone.WLAN_UniversalNSS nss,
                                Phone.WLAN_UniversalGuardInterval guardInterval,
                                TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode,
                                uint chainMask, double powerLevel, uint gain,
                                int digitalGain, uint PASetting,
                                uint payLoadSize, bool ldpcRate,
                                bool bSTBCmode, uint ppduType,
                                uint linkDirection, bool dualCarrierModulation,
                                uint preFecPad, uint ldpcExtraSymbol,
                                uint packetExtension, uint aggregation,
                                DPDSetting dpdMode, HCSetting HC_Enable,
                                int ifs, uint dutyCycle, TxDataPattern nPattern,
                                byte[] pattern, uint nPacket,
                                bool broadcastMode, uint iAIFSN,
                                bool scramblerDisable, bool ackRequest,
                                out double[] txPower
            );

        /// <summary>
        /// Carries no power level, gain or PA setting and has no txPower output. Compared with
        /// SetUpTxDetail, the first parameter is named centFreqMHz.
        /// </summary>
        void SetUpTxDefault(uint centFreqMHz, uint channel2,
                               Phone.WLAN_Gen6_ChannelBondingState cbState,
                               Phone.WLAN_DataRate rate,
                               Phone.WLAN_TX_Mode txMode,
                               Phone.WLAN_CHAIN_MASK txChainMask,
                               uint payLoadSize, bool short11b_nGuard,
                               bool ldpcRate, bool bSTBCmode, uint aggregation,
                               DPDSetting dpdMode, HCSetting HC_Enable, int ifs,
                               uint dutyCycle, TxDataPattern nPattern,
                               byte[] pattern, bool broadcastMode,
                               uint nPacket, uint iAIFSN,
                               bool scramblerDisable);

        /// <summary>
        /// bfMode and bfDuration come after the out txPower parameter. C# allows ordinary
        /// parameters after an out parameter, so positional callers must pass them last.
        /// </summary>
        void SetUpTxDetailBF(uint channel, uint channel2,
                             Phone.WLAN_Gen6_ChannelBondingState cbState,
                             Phone.WLAN_DataRate rate, TxPowerMode pwrMode,
                             Phone.WLAN_TX_Mode txMode,
                             Phone.WLAN_CHAIN_MASK txChainMask,
                             double powerLevel, uint gain, int digitalGain,
                             uint PASetting, uint payLoadSize,
                             bool short11b_nGuard, bool ldpcRate,
                             bool bSTBCmode, uint aggregation,
                             DPDSetting dpdMode, HCSetting HC_Enable,
                             int ifs, uint dutyCycle, TxDataPattern nPattern,
                             byte[] pattern, bool broadcastMode, uint nPacket,
                             uint iAIFSN, out double txPower, BF_Mode bfMode,
                             BF_Duration bfDuration);

        /// <summary>
        /// SetTxPower takes a double and GetTxPower returns one. The interface keeps this value
        /// separate from the powerLevel arguments of the setup members.
        /// </summary>
        void SetTxPower(double powerLevel);

        double GetTxPower();

        /// <summary>
        /// powerDbm is a double array indexed alongside chain8Mask. Its status is a uint, unlike
        /// the byte status of the q5_ commands.
        /// </summary>
        void setPowerDbmPerChain(uint phyId, uint chain8Mask, double[] powerDbm, out uint status);
        
        /// <summary>
        /// The only transmit member that takes Phone.WLAN_CHAIN_MASK without a channel bonding
        /// state.
        /// </summary>
        void TurnOffTX(uint channel, Phone.WLAN_CHAIN_MASK txChain);

        /// <summary>
        /// rxChain is an int, the same type used by every GetRxReport overload.
        /// </summary>
        void SetUpRx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState,
                     int rxChain);

        /// <summary>
        /// The first of five overloads that share the rxChain argument and the five leading
        /// outputs, from totalPktCount through rssiDbm. They are told apart only by the number and
        /// types of the extra out arguments a caller passes.
        /// </summary>
        void GetRxReport(int rxChain, out uint totalPktCount,
                         out uint totalMacPktCount, out uint crcErrPktCount,
                         out uint secErrPktCount, out double rssiDbm);

        /// <summary>
        /// Adds three fixed evm values and a throughput figure. The array-based overloads below
        /// replace the fixed evm0 to evm2.
        /// </summary>
        void GetRxReport(int rxChain, out uint totalPktCount,
                         out uint totalMacPktCount, out uint crcErrPktCount,
                         out uint secErrPktCount, out double rssiDbm,
                         out int evm0, out int evm1, out int evm2, out int tput);

        /// <summary>
        /// evms is an array, so the number of values is the array length rather than a fixed three.
        /// </summary>
        void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount,
                         out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm,
                         out int[] evms, out int tPut);

        /// <summary>
        /// Adds pilotevms next to evms. Throughput is still named tPut here but tput in the
        /// neighbouring overloads.
        /// </summary>
        void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount,
                         out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm,
                         out int[] evms, out int[] pilotevms, out int tPut);

        /// <summary>
        /// Also reports chainMask, bandwidth, num20MHz, numChain and rssiPerChain20Mhz. A caller
        /// can use these to interpret the flat per-chain array.
        /// </summary>
        void GetRxReport(int rxChain,
                              out uint totalPktCount, out uint totalMacPktCount,
                              out uint crcErrPktCount, out uint secErrPktCount,
                              out double rssiDbm,
                              out int[] evms, out int[] pilotevms,
                              out uint chainMask, out uint bandwidth,
                              out uint num20MHz, out uint numChain,
                              out int[] rssiPerChain20Mhz,
                              out int tput); 

        /// <summary>
        /// Returns only totalPktCount, TxOtherError and rssiDbm. This matches the shape of
        /// GetTxReportBF.
        /// </summary>
        void GetRxReportBF(int rxChain, out uint totalPktCount,
                                  out uint TxOtherError, out double rssiDbm);

        /// <summary>
        /// Unlike the GetRxReport overloads, it takes no rxChain. All counts are int rather than
        /// uint. The good and bad variants of rssi, rssic, rssie and evm come as separate outputs.
        /// </summary>
        void GetRxFullReport(out int totalPackets, out int goodPackets, out int otherError,
                                  out int crcPackets, out int decrypErrors, out int rateBit,
                                  out int rssi, out int[] rssic, out int[] rssie, out int[] evm,
                                  out int badrssi, out int[] badrssic, out int[] badrssie, out int[] badevm,
                                  out int[] noisefloor, out int[] pilotevm, out int tput);

        /// <summary>
        /// Returns the same first two counts and rssiDbm as GetRxReport, without crc or security
        /// counts.
        /// </summary>
        void OfdmaGetDlRxReport(int rxChain, out uint totalPktCount,
                                       out uint totalMacPktCount,
                                       out double rssiDbm);

        void SetNFECAL(bool NFCal, bool DTIM);

        /// <summary>
        /// Adds channel2 and the bonding state compared with SetUpRx, and still takes an int
        /// rxChain.
        /// </summary>
        void ResetRxPacketCounts(uint channel, uint channel2,
                                 Phone.WLAN_Gen6_ChannelBondingState cbState,
                                 int rxChain);

        /// <summary>
        /// Adds phy165Mode and an int noisefloor to the ResetRxPacketCounts arguments.
        /// </summary>
        void ResetRxPacketCounts2(uint channel, uint channel2,
                                  Phone.WLAN_Gen6_ChannelBondingState cbState,
                                  uint phy165Mode, int rxChain, int noisefloor);

        /// <summary>
        /// Takes the beamforming mode, group and codebook, but no channel2.
        /// </summary>
        void ResetRxPacketCountsBF(uint channel,
                                   Phone.WLAN_Gen6_ChannelBondingState cbState,
                                   int rxChain, BF_Mode bfMode, BF_GROUP bfGroup,
                                   BF_CODEBOOK bfCodebook);

        void SetUpRate(uint rate);

        void SetNumPkts(uint numPkts);

        void SetTesterUnitsPerPacket(uint units);

        /// <summary>
        /// The mac is passed as a string, whereas SetLocalMac takes a byte array.
        /// </summary>
        void SetUpRxFilterMode(Phone.WLAN_Action mode, string mac);

        /// <summary>
        /// Returns every field as a scalar. The second overload turns TxRTemp and TxRpdadc into
        /// arrays, which also changes TxRTemp from uint to int, and adds TxRlatestMeasPwrOut.
        /// </summary>
        void GetTxReport(int txChain, out uint TxRGdPkt, out uint TxRTemp,
                         out uint TxRput, out double rssiDbm, out uint TxRGainIdx,
                         out uint TxRDacGain, out uint TxRPAcfg,
                         out uint TxRpdadc);

        void GetTxReport(int txChain, out uint TxRGdPkt, out int[] TxRTemp, out uint TxRput, out double rssiDbm,
                              out uint TxRGainIdx, out uint TxRDacGain, out uint TxRPAcfg, out uint[] TxRpdadc,
                              out uint[] TxRlatestMeasPwrOut);

        void GetTxReportBF(int txChain, out uint TxRGdPkt,
                                  out uint TxOtherError, out double rssiDbm);

        /// <summary>
        /// Takes a single uint value and returns bool. No offset parameter is given.
        /// </summary>
        bool WriteOtpStream(uint otpValue);

        void CustOtpRead(out string custData);

        /// <summary>
        /// The data is a string with a separate custDataSize. The signature does not tie the size
        /// to the string length. CustOtpSize returns a size through a uint output.
        /// </summary>
        bool CustOtpWrite(uint offsetAddr, string custData,
                               uint custDataSize);

        void CustOtpSize(out uint otpSize);

        /// <summary>
        /// Address, value, operation and size are all uint, and there is no result or status
        /// output.
        /// </summary>
        void PcieConfigWrite(uint pcieAddr, uint pcieValue, uint operation,
                             uint size);

        void dpdComplete(out uint dpdStatus);

        /// <summary>
        /// The dpdtune members each report a uint status. This one and dpdtune_loopbackatten take
        /// the same signed attenuation and glut index.
        /// </summary>
        void dpdtune_loopbacktiming(uint dpd_loopback_timing_idx,
                                    int dpd_loopback_attenuation,
                                    uint dpd_glut_idx, out uint status);

        void dpdtune_TrainingQuality(out uint dpd_training_quality,
                                     out uint status);

        void dpdtune_loopbackatten(int dpd_loopback_attenuation,
                                   uint dpd_glut_idx, out uint status);

        void dpdtune_AGC2PWR(out int dpd_agc2_outputpower, out uint status);

        /// <summary>
        /// The phyId comes last as a PhyID value. GetTgtPwr2 takes a uint phyId first, so argument
        /// lists differ in both type and position.
        /// </summary>
        void GetTgtPwr(uint freq, uint rateBitIdx, uint userMode,
                       PhyID phyId, out uint tgtPwr);

        void GetTgtPwr2(uint phyId, uint freq, uint rate, uint rateBw, uint nss,
                        uint ppduType, out uint tgtPwr);

        /// <summary>
        /// Same inputs as GetTgtPwr2, but the target power returns per chain as a double array
        /// instead of one uint.
        /// </summary>
        void GetTgtPwr2PerChain(uint phyId, uint freq, uint rate, uint rateBw,
                                uint nss, uint ppduType, out double[] tgtPwr);

        void SetInstance(uint instance);

        /// <summary>
        /// Returns int values, as does NF_Read. NfCal2 returns uint values and takes a single chain
        /// index instead of a chain mask.
        /// </summary>
        void NFE_CAL(PhyID phyId, Phone.WLAN_CHAIN_MASK chainMask,
                     uint freq, out int[] nfcal_values);

        void NF_Read(PhyID phyId, Phone.WLAN_CHAIN_MASK chainMask,
                     uint freq, NoiseFloorRead nfRead,
                     out int[] nfcal_values);

        void NfCal2(PhyID phyId, uint chain, ushort freq,
                    out uint[] nfcal_values);

        /// <summary>
        /// NFdB2_Value is a two-dimensional ushort array beside a one-dimensional freq array. The
        /// signature does not state which dimension lines up with freq.
        /// </summary>
        void NfCalSave(PhyID phyId, ushort[] freq, ushort[,] NFdB2_Value);

        /// <summary>
        /// Returns mask and divisor as doubles.
        /// </summary>
        void NfGetMasks(out double mask, out double divisor);

        void SetLocalMac(byte[] byteAddr);

        void SetBoardMcn(string BoardMcn);

        /// <summary>
        /// The eleven weights are passed as strings, weight_idx0 to weight_idx10, while
        /// sharechainmask is a uint. Results come back as uint status and reason.
        /// </summary>
        void coexReq(string weight_idx0, string weight_idx1, string weight_idx2, string weight_idx3, string weight_idx4,
                     string weight_idx5, string weight_idx6, string weight_idx7, string weight_idx8, string weight_idx9,
                     string weight_idx10,
                     uint sharechainmask, bool enabledynamicaggr,
                     bool enableconcurrenttxchain0, bool btrxallowwlantxunshared,
                     bool bttxallowwlantxshared, bool wlantxallowbtrxshared,
                     bool wlanrxallowbttxshared, bool concurrenttxenable,
                     bool btrxallowwlanunsharedtx, bool wlan1srxbttx,
                     bool enable_bt_cont_info, bool enable_bt_sched_info,
                     bool enable_bt_lna_info, out uint status, out uint reason);

        /// <summary>
        /// numRadarEvents is an output with the same name and type as the count that dfsRead takes
        /// as input.
        /// </summary>
        void DetectRadar(PhyID phyId, uint freq, uint freq2,
                         Phone.WLAN_Gen6_Bandwidth bandwidth, uint regDmn,
                         uint duration, out uint numRadarEvents);

        /// <summary>
        /// Returns ten parallel arrays. freq_offset and sidx are signed, and the rest are uint.
        /// </summary>
        void dfsRead(PhyID phyId, uint numRadarEvents,
                     out uint[] detectionMode, out uint[] chan_freq,
                     out uint[] radar_freq, out uint[] chan_width,
                     out uint[] detector_id, out uint[] timestamp,
                     out uint[] segment_id, out uint[] is_chirp,
                     out int[] freq_offset, out int[] sidx);

        /// <summary>
        /// fftreportsize is an output with the same name and type as the input to fftRead.
        /// ScanRssiThr and ScanNoiseFloorRef are the only signed settings.
        /// </summary>
        void ConfigureNEnableSpectralScan(PhyID phyId, uint freq,
                                          uint freq2,
                                          Phone.WLAN_Gen6_Bandwidth bandwidth,
                                          uint chain8Mask, uint ScanCount,
                                          uint ScanPeriod, uint ScanPriority,
                                          uint ScanFFTSize, uint ScanGCEna,
                                          uint ScanRestartEna,
                                          uint ScanInitDelay,
                                          uint ScanNBToneThr,
                                          uint ScanStrBinThr,
                                          uint ScanWBRptMode,
                                          uint ScanRssiRptMode,
                                          uint ScanPwrFormat,
                                          uint ScanRptMode,
                                          uint ScanBinScale,
                                          uint ScandBmAdj,
                                          uint ScanChnMask, int ScanRssiThr,
                                          int ScanNoiseFloorRef,
                                          out uint fftreportsize);

        /// <summary>
        /// offset and size let the report be read in pieces up to fftreportsize. Each piece returns
        /// as a byte array with a uint status.
        /// </summary>
        void fftRead(PhyID phyId, uint fftreportsize, uint offset,
                     uint size, out byte[] data, out uint status);

        /// <summary>
        /// Setting takes three numeric parts, while GetBDFVersion returns the version only as a
        /// string.
        /// </summary>
        bool SetBDFVersion(BDFVerInfoTYPE BDFVerType, byte MajorSWBranch,
                           byte MinorSWBranch, ushort MetaVersion);

        bool GetBDFVersion(BDFVerInfoTYPE BDFVerType, out string Version);

        /// <summary>
        /// Returns the firmware version as a string through an out parameter, and returns bool.
        /// </summary>
        bool GetFwVersion(out string fwVersion);

        void SetPhyId(PhyID phyId);

        /// <summary>
        /// Set desired phymode for given phyid
        /// </summary>
        bool SetPhyRFMode(uint phyId, RFMode mode);

        /// <summary>
        ///  Select PLL synthesizer controls for 2G/5G RX (WCN3660 CRM req)
        /// </summary>
        bool SetRxSynthesizer(SYNTH_MODE synth);

        /// <summary>
        /// A helper whose inputs are an array and a count, with the result as a double out
        /// parameter. averageTimes is a separate int, not derived from the array length.
        /// </summary>
        void AveragePowResult(double[] resultArray, int averageTimes,
                              out double averageResult);

        /// <summary>
        /// Takes two path strings. bdDelPhone takes only the first of them.
        /// </summary>
        void bdWritePhone(string BDFNamePathPhone, string BDFNamePathELBERIA);

        void bdDelPhone(string BDFNamePathPhone);

        /// <summary>
        /// bdsize is a uint input, but bdGetSize returns the size as a string. A caller converts
        /// between the two.
        /// </summary>
        void bdRead(uint bdsize, uint offset, uint size, out byte[] data);

        /// <summary>
        /// Takes offset, size and data separately. Nothing in the signature ties size to the data
        /// length.
        /// </summary>
        bool bdWrite(uint offset, uint size, byte[] data);

        /// <summary>
        /// Returns channel and chain counts as bytes and two uint offsets.
        /// </summary>
        bool bdGetIBFCalInfo(PhyID phyId, out byte channNums, out byte chainNums, out uint channOffsets, out uint IBFcalDataOffsets);

        void bdGetSize(out string bdsize);

        /// <summary>
        /// Same shape as bdRead. The size to pass comes from eepromGetSize as a string.
        /// </summary>
        void eepromRead(uint eepromCalDataSize, uint offset, uint size,
                        out byte[] data);

        bool eepromWrite(uint offset, uint size, byte[] data);

        void eepromGetSize(out string eepromCalDataSize);

        /// <summary>
        /// Returns a POWER_MEAS_TYPE and takes no arguments.
        /// </summary>
        POWER_MEAS_TYPE getPowerType();

        /// <summary>
        /// Returns the value as a string rather than a number.
        /// </summary>
        void GET_RSSI_CW(PhyID phyId, uint chain, out string rssi_cw);

        /// <summary>
        /// Takes chain, gain index, dac gain and forceCal as uint, with no result.
        /// </summary>
        void txgainctrl(PhyID phyId, uint chain, uint gainIdx,
                        uint dacGain, uint forceCal);

        /// <summary>
        /// The first of seven SetDelegate overloads, chosen by the delegate type of the argument.
        /// Passing a method group that matches more than one of these delegate types needs an
        /// explicit cast or a typed variable.
        /// </summary>
        void SetDelegate(GetPowerDelegate getPowerDelegate);

        void SetDelegate(GetPowerDelegate2 getPowerDelegate2);

        void SetDelegate(GetCWPowerDelegate getPowerDelegate);

        void SetDelegate(GetCWFreqErrDelegate getCWFreqErrDelegate);

        void SetDelegate(LogMessageDelegate logMessageDelegate);

        void SetDelegate(SetRFSwitchDelegate setRFSwitchDelegate);

        void SetDelegate(SigGenTransmitDelegate sigGenTransmit);

        /// <summary>
        /// Stores a key and data pair of strings. tlvGetRspParam reads a string back by key, and
        /// tlvGetRspParamHexString returns a uint for a key.
        /// </summary>
        void tlvAddRspParam(String key, String data);

        String tlvGetRspParam(String key);

        uint tlvGetRspParamHexString(String key);

        /// <summary>
        /// Takes and returns nothing. Xtal_Cal_FC and Xtal_Cal_Post share the Xtal_Cal prefix and
        /// return bool.
        /// </summary>
        void Xtal_Cal_Pre();

        bool Xtal_Cal_Post(bool bDescending);

        /// <summary>
        /// Takes a uint cVal and a double freqErr.
        /// </summary>
        bool Xtal_Cal_FC(uint cVal, double freqErr);

        void setBTWifiMode(bool toWifi);

        /// <summary>
        /// Takes the mac and bssid as byte arrays, and RetriveDutRxMacAddressBssid returns them
        /// through out parameters. The transmit pair adds rxStation and txStation.
        /// </summary>
        bool StoreDutRxMacAddressBssid(byte[] mac_addr, byte[] bssid);

        void RetriveDutRxMacAddressBssid(out byte[] mac_addr, out byte[] bssid);

        bool StoreDutTxMacAddressBssid(byte[] rxStation, byte[] txStation, byte[] bssid);

        void RetriveDutTxMacAddressBssid(out byte[] rxStation_addr, out byte[] txStation_addr, out byte[] bssid);

        /// <summary>
        /// offset is a string, numbytes is an int and the data is a string array. EfuseRead returns
        /// the data as a byte array, with status as a string.
        /// </summary>
        void EfuseWrite(string offset, int numbytes, string[] efusedata, out string status);

        void EfuseRead(string offset, int numbytes, out string status, out byte[] efusedata);

        void DumpOtpToFile(string filename);

        /// <summary>
        /// Compares against a file and writes to a results file. A uint results value is returned
        /// through an out parameter.
        /// </summary>
        void CompareOTPAgainstFile(string filename, string resultsFilename, out uint results);

        /// <summary>
        /// StopDutTx and ResumeDutTx take no arguments.
        /// </summary>
        void StopDutTx();

        void ResumeDutTx();

        void SetAifsn(uint value);

        /// <summary>
        /// Returns lna and gm as bytes for a uint channel.
        /// </summary>
        void xLNAcal(uint channel, out byte lna, out byte gm);

        /// <summary>
        ///     Write caldata to OTP (via Tools/WLAN) and subsequent QCXO calibration
        /// </summary>
        /// <param name="phyId">BDF phyId</param>
        /// <returns>Success or Fail</returns>
        bool WlanWriteCalDataToOTP2(Phone.WLAN_UniversalPhyID phyId);

        /// <summary>
        /// Mixes uint codes with Phone enum values for SAR index, phy mode, beamforming and CTLRD,
        /// plus a signed ctl. Three uint outputs are returned.
        /// </summary>
        void tpcgentool(uint countrycode, uint regdomain, int ctl, 
                        Phone.SAR_Index sarindex, Phone.PHY_MODE phymode, 
                        Phone.BEAMFORMING beamforming, Phone.CTLRD ctlrd, 
                        uint freq, uint chainidx, uint chainmask, 
                        uint rate, uint nss, 
                        out uint regdmnFW, out uint tpcpower, out uint status);

        /// <summary>
        /// Takes a PhyID and a uint sectionID and returns a uint status.
        /// </summary>
        void InvalidateCaldataOTPSection(PhyID phyId, uint sectionID, out uint status);

        /// <summary>
        /// inParams and outParams are uint arrays whose lengths depend on utfCmd. status is an int
        /// here, unlike the byte and uint statuses elsewhere.
        /// </summary>
        void GenericUtfCmd(uint phyId, uint utfCmd, MEASURETYPE measurementCallbackType, uint[] inParams, out uint[] outParams, out int status);
        bool AdcCapture(PhyID phyId, Phone.WLAN_CHAIN_MASK chainMask, CaptureMode captureMode, TriggerMode trigMode, out int[] I_CH0, out int[] I_CH1, out int[] Q_CH0, out int[] Q_CH1, DumpOption dumpOption);
        bool AdcCapture2(PhyID phyId, uint chainMask, CaptureMode captureMode, TriggerMode trigMode,
                   out int[] I_CH0, out int[] Q_CH0,
                   out int[] I_CH1, out int[] Q_CH1,
                   out int[] I_CH2, out int[] Q_CH2,
                   out int[] I_CH3, out int[] Q_CH3,
                   out int[] I_CH4, out int[] Q_CH4,
                   out int[] I_CH5, out int[] Q_CH5,
                   out int[] I_CH6, out int[] Q_CH6,
                   out int[] I_CH7, out int[] Q_CH7,
                   DumpOption dumpOption);
        /// <summary>
        /// waveformFile is a path string. The radar on and off lengths and the playback count are
        /// uint.
        /// </summary>
        bool DacPlayback(PhyID phyId, uint chainMask, PlaybackMode playbackMode, PlaybackOptions playbackOption, string waveformFile, uint radarOnLen, uint radarOffLen, uint playbackCount);
        /// <summary>
        /// Takes a noiseFloor double array and an fftFilePath string, with no output.
        /// </summary>
        void getRxSpectrum(double[] noiseFloor, string fftFilePath);
        /// <summary>
        /// Takes four ushort correction lookup arrays as inputs and returns four ushort arrays as
        /// outputs. Most control values are uint.
        /// </summary>
        bool RxDco(PhyID phyId, uint dcoGroup, uint freq, uint bandCode, uint bwCode, uint concurMode, uint txMask, uint rxMask,
                        uint bbDcoRange, uint rfDcoRange, uint initLut, uint rfFirst, uint numGain, uint loopbackMode, 
                        uint bbDcoRangeI, uint bbDcoRangeQ, uint rfDcoRangeI, uint rfDcoRangeQ,
                        uint bbOvrdI, uint bbOvrdQ, uint rfOvrdI, uint rfOvrdQ,
                        uint bbDcoRange0I, uint bbDcoRange0Q, uint rfDcoRange0I, uint rfDcoRange0Q, uint depth, uint rfBit,
                        uint homeChan, ushort[] correctionRfLutI, ushort[] correctionRfLutQ, ushort[] correctionBbLutI, ushort[] correctionBbLutQ,
                        out ushort[] correctionRfLutIo, out ushort[] correctionRfLutQo, out ushort[] correctionBbLutIo, out ushort[] correctionBbLutoQ);
        /// <summary>
        /// correctVal is an input uint array and correctValo is the returned array.
        /// </summary>
        bool NfCal(PhyID phyId, uint dcoGroup, uint freq, uint bandCode, uint bwCode, uint concurMode, uint txMask, uint rxMask, uint[] correctVal, out uint[] correctValo);
        /// <summary>
        /// The previous-result and correction inputs each have an o-prefixed output. The correction
        /// inputs are short arrays here, whereas q5_combCal uses int arrays.
        /// </summary>
        bool CombinedCal(PhyID phyId, uint cbGroup, BAND_CODE bandCode, uint freq, uint dynBw, uint chain, uint nPlaybackTone, uint lenPlaybackTone, uint playbackToneIdx, uint playbackToneLen,
                         byte[] playbackTones, ushort[] calToneList, uint initCal, uint iteration, uint clLoc, uint isRunCalTx, uint combine, uint homeChan,
                         uint synth, uint verbose, uint maxOffset, uint dbs, uint iqIter, uint clIter, uint numGains, uint dbStep, uint calMode,
                         uint havePreResult, uint[] preResultMagTx, uint[] preResultMagRx, uint[] preResultPhaseTx, uint[] preResultPhaseRx,
                         uint[] clOffset, short[] clCorr_R, short[] clCorr_I, short[] txCorr_R, short[] txCorr_I, short[] rxCorr_R, short[] rxCorr_I,
                         out short[] oclCorr_R, out short[] oclCorr_I, out short[] otxCorr_R, out short[] otxCorr_I, out short[] orxCorr_R, out short[] orxCorr_I,
                         out uint[] otxGainIdx, out uint[] otxDacGain, out uint[] orxGainIdx, out uint[] opreResultMagTx, out uint[] opreResultMagRx, out uint[] opreResultPhaseTx, out uint[] opreResultPhaseRx);
        /// <summary>
        /// Takes ONOFF and CTRL_MODE values plus a BAND_CODE and a uint gain index, and returns
        /// bool.
        /// </summary>
        bool RxGainCtrl(PhyID phyId, ONOFF xlnaCtrl, CTRL_MODE gainCtrlMode, BAND_CODE band, uint gainIdx);
        /// <summary>
        /// phyId is an int here, while other members use uint or PhyID.
        /// </summary>
        void OfdmaLoadTonePlan(int phyId);
        /// <summary>
        /// dataRate is a signed int while the other inputs are uint. It returns a frequency and a
        /// double power.
        /// </summary>
        void HwsRdBench(uint measureType, uint freq, uint bw, int dataRate, out uint oFreq, out double oPower);
        /// <summary>
        /// Takes no inputs and returns five uint fields.
        /// </summary>
        void OfdmaUlTxInfo(out uint numOfHeLtf, out uint ldpcExtraSymbol, out uint aFactor, out uint peDisambiguity, out uint packetExt);
        void ModifyBdfOtpFlags(uint modifyBdfOtpFlags, out uint status);
        /// <summary>
        /// Takes a PhyIDMask rather than a single PhyID, and returns a uint status.
        /// </summary>
        void LowPower(uint lowPowerMode, PhyIDMask phyIdMask, uint lowPowerFeatureMask, uint HDLlpFeatureMask, uint lpFeature, out uint status);
        /// <summary>
        /// dacGain is signed and rstDir is a Phone.WLAN_RST_TYPE value. It returns rssiDbm as a
        /// double.
        /// </summary>
        void RssiSelfTest(uint channel, uint calTxGain, uint forcedRXIdx, int dacGain, Phone.WLAN_RST_TYPE rstDir, out double rssiDbm);

        /// <summary>
        /// Uses the same fifteen module control arrays as q5_eventCapture, and adds
        /// csr_phydbg_spares. It returns nothing.
        /// </summary>
        void AdcCaptureConfig(PhyID phyId, uint csr_capture_bank, uint csr_tracer_capture,
                                  uint csr_capture_trig_cond, uint csr_capture_trig_mask_hi,
                                  uint csr_capture_trig_pattern_hi, uint csr_capture_trig_mask_lo,
                                  uint csr_capture_trig_pattern_lo, uint csr_capture_stopontrig,
                                  uint csr_adc_iq_selective, uint csr_adc_sideband, uint csr_adc_chain_mask,
                                  uint csr_capture_pretrig, uint csr_phydbg_spares, uint[] module_wsi_ctrl,
                                  uint[] module_rfcntl_ctrl, uint[] module_tpc_ctrl, uint[] module_cal_ctrl,
                                  uint[] module_impcorr_ctrl, uint[] module_mpi_ctrl, uint[] module_fft_ctrl,
                                  uint[] module_txtd_ctrl, uint[] module_pmi_ctrl, uint[] module_rxtd_ctrl,
                                  uint[] module_demfront_ctrl, uint[] module_pcss_ctrl, uint[] module_txfd_ctrl,
                                  uint[] module_robe_ctrl, uint[] module_phynoc_ctrl);

        /// <summary>
        /// numberOfPlaybackPackets sits beside two uint arrays for per-packet duration and start
        /// delay. The signature does not tie the count to the array lengths.
        /// </summary>
        void DacPlayback2(PhyID phyId, uint playback_enable, uint csr_playback_bank, uint csr_playback_on_both_split_phys, uint csr_playback_fifo_th,
                              uint csr_playback_loop_count, uint csr_playback_mem_depth, uint csr_playback_count_a, uint isSysSimPlayback, uint isPhydbgBankLoaded,
                              uint playbackChMask, uint txGainIndex, uint numberOfPlaybackPackets, uint[] playbackPacketDuration, uint[] playbackPacketStartDelay,
                              string iqFile);

        /// <summary>
        /// clear_bank is the one input not shared with AdcCaptureConfig and q5_eventCapture. It
        /// returns nothing.
        /// </summary>
        void EventCaptureConfig(PhyID phyId, uint clear_bank, uint csr_capture_bank,
                                    uint csr_tracer_capture, uint csr_capture_trig_cond,
                                    uint csr_capture_trig_mask_hi, uint csr_capture_trig_pattern_hi,
                                    uint csr_capture_trig_mask_lo, uint csr_capture_trig_pattern_lo,
                                    uint csr_capture_stopontrig, uint csr_capture_event_mask,
                                    uint csr_capture_bypass_ts_reordering, uint csr_capture_events_2banks, uint csr_capture_pretrig,
                                    uint[] module_wsi_ctrl, uint[] module_rfcntl_ctrl, uint[] module_tpc_ctrl,
                                    uint[] module_cal_ctrl, uint[] module_impcorr_ctrl, uint[] module_mpi_ctrl,
                                    uint[] module_fft_ctrl, uint[] module_txtd_ctrl, uint[] module_pmi_ctrl,
                                    uint[] module_rxtd_ctrl, uint[] module_demfront_ctrl, uint[] module_pcss_ctrl,
                                    uint[] module_txfd_ctrl, uint[] module_robe_ctrl, uint[] module_phynoc_ctrl);

        /// <summary>
        /// Takes a PhyID, a capture bank, a DumpOption and an output file path, with no return
        /// value.
        /// </summary>
        void PhyDbgDump2(PhyID phyId, uint capture_bank, DumpOption dumpOption, string iqFile);
    }
}
