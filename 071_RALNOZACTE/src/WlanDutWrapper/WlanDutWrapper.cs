using System;
using Microsoft.Win32;
using System.Text.RegularExpressions;

using RALNOZA.TestResource;
using QC.QMSLPhone;
using RALNOZA.CTE.WlanDutControl;

using QMSLPhone = QC.QMSLPhone;
namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {
        #region Public API ==========================
        /// <summary>
        /// Shared by every instance, because it is static.
        /// </summary>
        protected static _MT_INFO mt;
        /// <summary>
        /// Static, so one reference is shared by all callers of the type; assigning it replaces the
        /// instance everyone else sees.
        /// </summary>
        public static WlanDutWrapper drInst;

        #endregion


        #region Private Parameters ==========================
        /// <summary>
        /// Starts as null. Until it is assigned, every Q5_ method throws NullReferenceException
        /// inside its try block, logs it and returns false.
        /// </summary>
        private IWlanDut dut = null;
        private IWlanReg dutReg;
        private IWlanNart dutNart;
        private IWlanTxCal txcal;
        private IWlanRxCal rxcal;
        private IWlanTxSelfInitCal selfInitCal;
        private IWlanNVMemAccess dutNVMem;
        private IWlanOTPStream dutOTPStream;
        private IWlanOTPFields dutOTPFields;
        private IWlanPCIe dutPCIe; //MultiPCIE

        protected bool m_dutLog;
        /// <summary>
        /// Stays zero until something in this class assigns it.
        /// </summary>
        protected uint m_GainTableSize = 0;
        /// <summary>
        /// Stays zero until something in this class assigns it.
        /// </summary>
        protected UInt32 m_dpdStatus = 0;

        private MatchCollection streams;
        #endregion

        #region IF-Q5 API

        /// <summary>
        /// Clears the config parameter.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="parmid">The parmid.</param>
        /// <param name="val">The val.</param>
        /// <param name="userparm14">The userparm14.</param>
        /// <param name="userparm15">The userparm15.</param>
        /// <param name="userparm16">The userparm16.</param>
        /// <param name="status">The status.</param>
        /// <param name="miscflags">The miscflags.</param>
        /// <param name="userrspparm4">The userrspparm4.</param>
        /// <param name="cfgset">The cfgset.</param>
        /// <returns></returns>
        public bool Q5_ClrCfgParm(
            QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
            UInt32 parmid,
            UInt32 val,
            byte userparm14,
            byte userparm15,
            byte userparm16,
            out byte status,
            out byte miscflags,
            out byte userrspparm4,
            out UInt32 cfgset
            )
        {
            // Each Q5_ method follows the same pattern. It sets every out value to zero first, so
            // the caller gets defined values even when the call to dut throws. It then returns the
            // device call's own result. An exception is logged and turned into false. A false
            // result from dut itself is not logged here.
            bool res = false;
            // C# requires every out parameter to be assigned on all paths. Because the catch path
            // never reaches the dut call, these defaults are what the caller sees after an
            // exception.
            status = 0;
            miscflags = 0;
            userrspparm4 = 0;
            cfgset = 0;

            try
            {
                // The enum is narrowed to a byte. In the default unchecked context, a value above
                // 255 keeps only its low 8 bits.
                res = dut.q5_clrCfgParm((byte)phyid,
                    parmid,
                    val,
                    userparm14,
                    userparm15,
                    userparm16,
                    out status,
                    out miscflags,
                    out userrspparm4,
                    out cfgset
                    );
                // A false value here comes from the device layer and is passed on without logging.
                // Only exceptions reach the log below.
                return res;
            }
            catch (Exception e)
            {
                // Only the exception message is logged. The stack trace and the exception type are
                // dropped, and the caller sees a plain false.
                QTALogMgr.Error("Q5_ClrCfgParm() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the dcm.
        /// </summary>
        /// <param name="dcmtesttype">The dcmtesttype.</param>
        /// <param name="ng2_use">The ng2_use.</param>
        /// <param name="ng2_en">The ng2_en.</param>
        /// <param name="ng2_zero">The ng2_zero.</param>
        /// <param name="ng2_mode">The ng2_mode.</param>
        /// <param name="ng2_type">The ng2_type.</param>
        /// <param name="ng2_gain_sign">The ng2_gain_sign.</param>
        /// <param name="ng2_gain_int">The ng2_gain_int.</param>
        /// <param name="ng2_gain_float">The ng2_gain_float.</param>
        /// <param name="ng2_freq_sign">The ng2_freq_sign.</param>
        /// <param name="ng2_freq_int">The ng2_freq_int.</param>
        /// <param name="ng2_freq_float">The ng2_freq_float.</param>
        /// <param name="ng2_pulse_width">Width of the ng2_pulse.</param>
        /// <param name="ng2_pri">The ng2_pri.</param>
        /// <param name="ng2_pulse_num">The ng2_pulse_num.</param>
        /// <param name="ng2_burst_num">The ng2_burst_num.</param>
        /// <param name="ng2_chirp_bw_int">The ng2_chirp_bw_int.</param>
        /// <param name="ng2_chirp_bw_float">The ng2_chirp_bw_float.</param>
        /// <param name="ng0_en">The ng0_en.</param>
        /// <param name="ng0_gain_sign">The ng0_gain_sign.</param>
        /// <param name="ng0_gain_int">The ng0_gain_int.</param>
        /// <param name="ng0_gain_float">The ng0_gain_float.</param>
        /// <param name="dcmbase">The dcmbase.</param>
        /// <param name="dcmcmd">The dcmcmd.</param>
        /// <param name="dcmmoduleidx">The dcmmoduleidx.</param>
        /// <param name="gainhi">The gainhi.</param>
        /// <param name="gainlo">The gainlo.</param>
        /// <param name="channeltype">The channeltype.</param>
        /// <param name="ddrsignalstartaddr">The ddrsignalstartaddr.</param>
        /// <param name="ddrsignalstopaddr">The ddrsignalstopaddr.</param>
        /// <param name="ddrsignalrptcount">The ddrsignalrptcount.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="chainmask">The chainmask.</param>
        /// <param name="dcmtesttypeRet">The dcmtesttype ret.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_Dcm(
        byte dcmtesttype,
        byte ng2_use,
        byte ng2_en,
        byte ng2_zero,
        byte ng2_mode,
        byte ng2_type,
        byte ng2_gain_sign,
        byte ng2_gain_int,
        byte ng2_gain_float,
        byte ng2_freq_sign,
        byte ng2_freq_int,
        byte ng2_freq_float,
        UInt16 ng2_pulse_width,
        UInt16 ng2_pri,
        byte ng2_pulse_num,
        byte ng2_burst_num,
        byte ng2_chirp_bw_int,
        byte ng2_chirp_bw_float,
        byte ng0_en,
        byte ng0_gain_sign,
        byte ng0_gain_int,
        byte ng0_gain_float,
        UInt32 dcmbase,
        UInt32 dcmcmd,
        UInt32 dcmmoduleidx,
        UInt32 gainhi,
        UInt32 gainlo,
        UInt32 channeltype,
        UInt32 ddrsignalstartaddr,
        UInt32 ddrsignalstopaddr,
        UInt32 ddrsignalrptcount,
        UInt16 freq,
        byte chainmask,
        out byte dcmtesttypeRet,
        out byte status
            )
        {
            // This is the only Q5_ method here besides Q5_CfgTestSetup that takes no phyid. Its
            // arguments go through unchanged.
            bool res = false;
            dcmtesttypeRet = 0;
            status = 0;
            try
            {
                res = dut.q5_dcm(dcmtesttype,
                    ng2_use,
                    ng2_en,
                    ng2_zero,
                    ng2_mode,
                    ng2_type,
                    ng2_gain_sign,
                    ng2_gain_int,
                    ng2_gain_float,
                    ng2_freq_sign,
                    ng2_freq_int,
                    ng2_freq_float,
                    ng2_pulse_width,
                    ng2_pri,
                    ng2_pulse_num,
                    ng2_burst_num,
                    ng2_chirp_bw_int,
                    ng2_chirp_bw_float,
                    ng0_en,
                    ng0_gain_sign,
                    ng0_gain_int,
                    ng0_gain_float,
                    dcmbase,
                    dcmcmd,
                    dcmmoduleidx,
                    gainhi,
                    gainlo,
                    channeltype,
                    ddrsignalstartaddr,
                    ddrsignalstopaddr,
                    ddrsignalrptcount,
                    freq,
                    chainmask,
                    out dcmtesttypeRet,
                    out status
                    );
                // The status byte is returned alongside res. Callers that need the device verdict
                // must check both.
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_Dcm() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the DFS.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="pulsecount">The pulsecount.</param>
        /// <param name="contigs80p80">The contigs80p80.</param>
        /// <param name="pri80left">The pri80left.</param>
        /// <param name="testparam1">The testparam1.</param>
        /// <param name="testparam2">The testparam2.</param>
        /// <param name="detid">The detid.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_Dfs(
            QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
            byte bwcode,
            UInt16 pulsecount,
            byte contigs80p80,
            byte pri80left,
            byte testparam1,
            byte testparam2,
            byte detid,
            out byte status
            )
        {
            // A zeroed status is all the caller gets if dut throws before it assigns the value.
            bool res = false;
            status = 0;

            try
            {
                // The enum is narrowed to a byte before it is sent. Out-of-range enum values wrap
                // in the default unchecked context.
                res = dut.q5_dfs((byte)phyid,
                    bwcode,
                    pulsecount,
                    contigs80p80,
                    pri80left,
                    testparam1,
                    testparam2,
                    detid,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                // Any exception, including a null dut, ends here and appears to the caller as
                // false.
                QTALogMgr.Error("Q5_Dfs() failed: " + e.Message);
                return false;
            }

        }

        /// <summary>
        /// Q5_s the event capture.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="config_or_dump">The config_or_dump.</param>
        /// <param name="bank_number">The bank_number.</param>
        /// <param name="csr_phydbg_clockon">The csr_phydbg_clockon.</param>
        /// <param name="csr_tracer_capture">The csr_tracer_capture.</param>
        /// <param name="csr_capture_events_2banks">The csr_capture_events_2banks.</param>
        /// <param name="csr_capture_mode">The csr_capture_mode.</param>
        /// <param name="csr_ftpg_bank">The csr_ftpg_bank.</param>
        /// <param name="csr_playback_bank">The csr_playback_bank.</param>
        /// <param name="csr_capture_bank">The csr_capture_bank.</param>
        /// <param name="csr_capture_trig_cond">The csr_capture_trig_cond.</param>
        /// <param name="csr_capture_trig_mask_hi">The csr_capture_trig_mask_hi.</param>
        /// <param name="csr_capture_trig_pattern_hi">The csr_capture_trig_pattern_hi.</param>
        /// <param name="csr_capture_trig_mask_lo">The csr_capture_trig_mask_lo.</param>
        /// <param name="csr_capture_trig_pattern_lo">The csr_capture_trig_pattern_lo.</param>
        /// <param name="csr_capture_event_mask">The csr_capture_event_mask.</param>
        /// <param name="csr_capture_bypass_ts_reordering">The csr_capture_bypass_ts_reordering.</param>
        /// <param name="csr_capture_stopontrig">The csr_capture_stopontrig.</param>
        /// <param name="csr_adc_iq_selective">The csr_adc_iq_selective.</param>
        /// <param name="csr_adc_sideband">The csr_adc_sideband.</param>
        /// <param name="csr_adc_chain_mask">The csr_adc_chain_mask.</param>
        /// <param name="csr_capture_pretrig">The csr_capture_pretrig.</param>
        /// <param name="module_wsi_ctrl">The module_wsi_ctrl.</param>
        /// <param name="module_rfcntl_ctrl">The module_rfcntl_ctrl.</param>
        /// <param name="module_tpc_ctrl">The module_tpc_ctrl.</param>
        /// <param name="module_cal_ctrl">The module_cal_ctrl.</param>
        /// <param name="module_impcorr_ctrl">The module_impcorr_ctrl.</param>
        /// <param name="module_mpi_ctrl">The module_mpi_ctrl.</param>
        /// <param name="module_fft_ctrl">The module_fft_ctrl.</param>
        /// <param name="module_txtd_ctrl">The module_txtd_ctrl.</param>
        /// <param name="module_pmi_ctrl">The module_pmi_ctrl.</param>
        /// <param name="module_rxtd_ctrl">The module_rxtd_ctrl.</param>
        /// <param name="module_demfront_ctrl">The module_demfront_ctrl.</param>
        /// <param name="module_pcss_ctrl">The module_pcss_ctrl.</param>
        /// <param name="module_txfd_ctrl">The module_txfd_ctrl.</param>
        /// <param name="module_robe_ctrl">The module_robe_ctrl.</param>
        /// <param name="module_phynoc_ctrl">The module_phynoc_ctrl.</param>
        /// <param name="phydbg_mem_l32">The phydbg_mem_l32.</param>
        /// <param name="phydbg_mem_u32">The phydbg_mem_u32.</param>
        /// <returns></returns>
        public bool Q5_EventCapture(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        UInt32 config_or_dump,
        UInt32 bank_number,
        UInt32 csr_phydbg_clockon,
        UInt32 csr_tracer_capture,
        UInt32 csr_capture_events_2banks,
        UInt32 csr_capture_mode,
        UInt32 csr_ftpg_bank,
        UInt32 csr_playback_bank,
        UInt32 csr_capture_bank,
        UInt32 csr_capture_trig_cond,
        UInt32 csr_capture_trig_mask_hi,
        UInt32 csr_capture_trig_pattern_hi,
        UInt32 csr_capture_trig_mask_lo,
        UInt32 csr_capture_trig_pattern_lo,
        UInt32 csr_capture_event_mask,
        UInt32 csr_capture_bypass_ts_reordering,
        UInt32 csr_capture_stopontrig,
        UInt32 csr_adc_iq_selective,
        UInt32 csr_adc_sideband,
        UInt32 csr_adc_chain_mask,
        UInt32 csr_capture_pretrig,
        UInt32[] module_wsi_ctrl,
        UInt32[] module_rfcntl_ctrl,
        UInt32[] module_tpc_ctrl,
        UInt32[] module_cal_ctrl,
        UInt32[] module_impcorr_ctrl,
        UInt32[] module_mpi_ctrl,
        UInt32[] module_fft_ctrl,
        UInt32[] module_txtd_ctrl,
        UInt32[] module_pmi_ctrl,
        UInt32[] module_rxtd_ctrl,
        UInt32[] module_demfront_ctrl,
        UInt32[] module_pcss_ctrl,
        UInt32[] module_txfd_ctrl,
        UInt32[] module_robe_ctrl,
        UInt32[] module_phynoc_ctrl,
        out UInt32[] phydbg_mem_l32,
        out UInt32[] phydbg_mem_u32
        )
        {
            // These two arrays hold 10240 elements each. They are only what the caller keeps if
            // the dut call throws before assigning its out arrays. On a normal return, dut's out
            // arguments replace them.
            bool res = false;
            // The size is fixed here, and nothing in this method compares it with config_or_dump
            // or bank_number.
            phydbg_mem_l32 = new UInt32[10240];
            phydbg_mem_u32 = new UInt32[10240]; ;

            try
            {
                // The module control arrays are passed by reference as given. Their lengths and
                // null-ness are not checked here, so a mismatch surfaces only as an exception from
                // dut, which is caught below.
                res = dut.q5_eventCapture(
                    (byte)phyid,
                    config_or_dump,
                    bank_number,
                    csr_phydbg_clockon,
                    csr_tracer_capture,
                    csr_capture_events_2banks,
                    csr_capture_mode,
                    csr_ftpg_bank,
                    csr_playback_bank,
                    csr_capture_bank,
                    csr_capture_trig_cond,
                    csr_capture_trig_mask_hi,
                    csr_capture_trig_pattern_hi,
                    csr_capture_trig_mask_lo,
                    csr_capture_trig_pattern_lo,
                    csr_capture_event_mask,
                    csr_capture_bypass_ts_reordering,
                    csr_capture_stopontrig,
                    csr_adc_iq_selective,
                    csr_adc_sideband,
                    csr_adc_chain_mask,
                    csr_capture_pretrig,
                    module_wsi_ctrl,
                    module_rfcntl_ctrl,
                    module_tpc_ctrl,
                    module_cal_ctrl,
                    module_impcorr_ctrl,
                    module_mpi_ctrl,
                    module_fft_ctrl,
                    module_txtd_ctrl,
                    module_pmi_ctrl,
                    module_rxtd_ctrl,
                    module_demfront_ctrl,
                    module_pcss_ctrl,
                    module_txfd_ctrl,
                    module_robe_ctrl,
                    module_phynoc_ctrl,
                    out phydbg_mem_l32,
                    out phydbg_mem_u32
                    );
                return res;
            }
            catch (Exception e)
            {
                // If this logs, phydbg_mem_l32 and phydbg_mem_u32 may still be the zero-filled
                // 10240-element arrays, or whatever dut assigned before throwing.
                QTALogMgr.Error("Q5_EventCapture() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the fix rx gain.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="gain">The gain.</param>
        /// <param name="table">The table.</param>
        /// <param name="chainmask">The chainmask.</param>
        /// <param name="fix_or_release">The fix_or_release.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_FixRxGain(
            QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        UInt16 gain,
        UInt16 table,
        Byte chainmask,
        byte fix_or_release,
        out Byte status
            )
        {
            // A zeroed status is the fallback value when the device call fails by throwing.
            bool res = false;
            status = 0;

            try
            {
                // fix_or_release and chainmask are passed straight through. No range check happens
                // here.
                res = dut.q5_fixRxGain((byte)phyid,
                    gain,
                    table,
                    chainmask,
                    fix_or_release,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_FixRxGain() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the generic HDLR4.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="userparm1">The userparm1.</param>
        /// <param name="userparm2">The userparm2.</param>
        /// <param name="userparm3">The userparm3.</param>
        /// <param name="userparm4">The userparm4.</param>
        /// <param name="userparm5">The userparm5.</param>
        /// <param name="userparm6">The userparm6.</param>
        /// <param name="userparm7">The userparm7.</param>
        /// <param name="userparm8">The userparm8.</param>
        /// <param name="tempcomp">The tempcomp.</param>
        /// <param name="userparm9">The userparm9.</param>
        /// <param name="userparm10">The userparm10.</param>
        /// <param name="userparm11">The userparm11.</param>
        /// <param name="userparm12">The userparm12.</param>
        /// <param name="userparm13">The userparm13.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="band_center_freq1">The band_center_freq1.</param>
        /// <param name="band_center_freq2">The band_center_freq2.</param>
        /// <param name="bandcode">The bandcode.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="adcosridx">The adcosridx.</param>
        /// <param name="dacosridx">The dacosridx.</param>
        /// <param name="txchmask">The txchmask.</param>
        /// <param name="rxchmask">The rxchmask.</param>
        /// <param name="concmode">The concmode.</param>
        /// <param name="gainidx">The gainidx.</param>
        /// <param name="dacgain">The dacgain.</param>
        /// <param name="pacfg">The pacfg.</param>
        /// <param name="pdetattn">The pdetattn.</param>
        /// <param name="clpcmode">The clpcmode.</param>
        /// <param name="glutupdate">The glutupdate.</param>
        /// <param name="plutupdate">The plutupdate.</param>
        /// <param name="femsetting">The femsetting.</param>
        /// <param name="chanidx">The chanidx.</param>
        /// <param name="dynprichan">The dynprichan.</param>
        /// <param name="rxfemsetting">The rxfemsetting.</param>
        /// <param name="phymode">The phymode.</param>
        /// <param name="chanidxext">The chanidxext.</param>
        /// <param name="userparm14">The userparm14.</param>
        /// <param name="userparm15">The userparm15.</param>
        /// <param name="userparm16">The userparm16.</param>
        /// <param name="userrspparm1">The userrspparm1.</param>
        /// <param name="userrspparm2">The userrspparm2.</param>
        /// <param name="userrspparm3">The userrspparm3.</param>
        /// <param name="status">The status.</param>
        /// <param name="miscflags">The miscflags.</param>
        /// <param name="userrspparm4">The userrspparm4.</param>
        /// <returns></returns>
        public bool Q5_GenericHdlr4(
            QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
            UInt32 userparm1,
            UInt32 userparm2,
            UInt32 userparm3,
            UInt32 userparm4,
            UInt32 userparm5,
            UInt32 userparm6,
            UInt32 userparm7,
            UInt32 userparm8,

            Int32 tempcomp,
            UInt32 userparm9,
            UInt32 userparm10,
            UInt32 userparm11,
            UInt32 userparm12,
            UInt32 userparm13,

            UInt16 freq,
            UInt16 band_center_freq1,
            UInt16 band_center_freq2,

            byte bandcode,
            byte bwcode,
            byte adcosridx,
            byte dacosridx,
            byte txchmask,
            byte rxchmask,
            byte concmode,

            byte gainidx,
            sbyte dacgain,
            byte pacfg,
            sbyte pdetattn,
            byte clpcmode,
            byte glutupdate,
            byte plutupdate,
            byte femsetting,
            byte chanidx,
            byte dynprichan,

            byte rxfemsetting,
            byte phymode,
            byte chanidxext,

            byte userparm14,
            byte userparm15,
            byte userparm16,

            out UInt32 userrspparm1,
            out UInt32 userrspparm2,
            out Int32 userrspparm3,

            out byte status,
            out byte miscflags,
            out byte userrspparm4
            )
        {
            // All six response values are zeroed up front, so an exception leaves them at 0 rather
            // than unassigned.
            bool res = false;
            userrspparm1 = 0;
            userrspparm2 = 0;
            userrspparm3 = 0;
            status = 0;
            miscflags = 0;
            userrspparm4 = 0;

            try
            {
                // Argument order must match the dut signature exactly. Many adjacent parameters
                // share a type, so the compiler will not catch a swapped pair.
                res = dut.q5_genericHdlr4(
                    (byte)phyid,
                    userparm1,
                    userparm2,
                    userparm3,
                    userparm4,
                    userparm5,
                    userparm6,
                    userparm7,
                    userparm8,

                    tempcomp,
                    userparm9,
                    userparm10,
                    userparm11,
                    userparm12,
                    userparm13,

                    freq,
                    band_center_freq1,
                    band_center_freq2,

                    bandcode,
                    bwcode,
                    adcosridx,
                    dacosridx,
                    txchmask,
                    rxchmask,
                    concmode,

                    gainidx,
                    dacgain,
                    pacfg,
                    pdetattn,
                    clpcmode,
                    glutupdate,
                    plutupdate,
                    femsetting,
                    chanidx,
                    dynprichan,

                    rxfemsetting,
                    phymode,
                    chanidxext,

                    userparm14,
                    userparm15,
                    userparm16,

                    out userrspparm1,
                    out userrspparm2,
                    out userrspparm3,

                    out status,
                    out miscflags,
                    out userrspparm4
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_GenericHdlr4() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the initialize chan memo.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_InitChanMemo(
           QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        out byte status
           )
        {
            // The only output is status, which is zeroed in case the call throws.
            bool res = false;
            status = 0;

            try
            {
                res = dut.q5_initChanMemo((byte)phyid,
                out status
                );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_InitChanMemo() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the query configuration parameter.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="parmid">The parmid.</param>
        /// <param name="val">The val.</param>
        /// <param name="userparm14">The userparm14.</param>
        /// <param name="userparm15">The userparm15.</param>
        /// <param name="userparm16">The userparm16.</param>
        /// <param name="status">The status.</param>
        /// <param name="miscflags">The miscflags.</param>
        /// <param name="userrspparm4">The userrspparm4.</param>
        /// <param name="cfgset">The cfgset.</param>
        /// <param name="valRet">The val ret.</param>
        /// <returns></returns>
        public bool Q5_QueryCfgParm(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        UInt32 parmid,
        UInt32 val,
        byte userparm14,
        byte userparm15,
        byte userparm16,
        out byte status,
        out byte miscflags,
        out byte userrspparm4,
        out UInt32 cfgset,
        out UInt32 valRet
            )
        {
            // valRet is zeroed along with the other outputs, so a thrown call reads as value 0.
            // Callers should check the bool result before trusting it.
            bool res = false;
            status = 0;
            miscflags = 0;
            userrspparm4 = 0;
            cfgset = 0;
            valRet = 0;

            try
            {
                // val is sent as an input and valRet is read back separately. The wrapper does not
                // compare the two.
                res = dut.q5_queryCfgParm((byte)phyid,
                    parmid,
                    val,
                    userparm14,
                    userparm15,
                    userparm16,
                    out status,
                    out miscflags,
                    out userrspparm4,
                    out cfgset,
                    out valRet
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_QueryCfgParm() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the set configuration parameter.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="parmid">The parmid.</param>
        /// <param name="val">The val.</param>
        /// <param name="userparm14">The userparm14.</param>
        /// <param name="userparm15">The userparm15.</param>
        /// <param name="userparm16">The userparm16.</param>
        /// <param name="status">The status.</param>
        /// <param name="miscflags">The miscflags.</param>
        /// <param name="userrspparm4">The userrspparm4.</param>
        /// <returns></returns>
        public bool Q5_SetCfgParm(
            QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
            UInt32 parmid,
            UInt32 val,
            byte userparm14,
            byte userparm15,
            byte userparm16,
            out byte status,
            out byte miscflags,
            out byte userrspparm4
            )
        {
            // This method has no cfgset output, unlike Q5_ClrCfgParm and Q5_QueryCfgParm.
            bool res = false;
            status = 0;
            miscflags = 0;
            userrspparm4 = 0;

            try
            {
                res = dut.q5_setCfgParm((byte)phyid,
                    parmid,
                    val,
                    userparm14,
                    userparm15,
                    userparm16,
                    out status,
                    out miscflags,
                    out userrspparm4
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_SetCfgParm() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the TLV capture.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="tlvcapturectrl_cmdid">The tlvcapturectrl_cmdid.</param>
        /// <param name="tlvcapturectrl_01">The tlvcapturectrl_01.</param>
        /// <param name="tlvcapturectrl_02">The tlvcapturectrl_02.</param>
        /// <param name="tlvcapturectrl_03">The tlvcapturectrl_03.</param>
        /// <param name="tlvcapturectrl_04">The tlvcapturectrl_04.</param>
        /// <param name="tlvcapturectrl_cmdidRet">The tlvcapturectrl_cmdid ret.</param>
        /// <param name="tlvcapturectrl_01Ret">The tlvcapturectrl_01_ ret.</param>
        /// <param name="tlvcapturectrl_02Ret">The tlvcapturectrl_02_ ret.</param>
        /// <param name="tlvcapturectrl_03Ret">The tlvcapturectrl_03_ ret.</param>
        /// <param name="tlvcapturectrl_04Ret">The tlvcapturectrl_04_ ret.</param>
        /// <returns></returns>
        public bool Q5_TlvCapture(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        UInt32 tlvcapturectrl_cmdid,
        UInt32 tlvcapturectrl_01,
        UInt32 tlvcapturectrl_02,
        UInt32 tlvcapturectrl_03,
        UInt32 tlvcapturectrl_04,
        out UInt32 tlvcapturectrl_cmdidRet,
        out UInt32 tlvcapturectrl_01Ret,
        out UInt32 tlvcapturectrl_02Ret,
        out UInt32 tlvcapturectrl_03Ret,
        out UInt32 tlvcapturectrl_04Ret
            )
        {
            // Each Ret output is zeroed first. After an exception, a Ret value of 0 cannot be told
            // apart from a device echo of 0 without the bool result.
            bool res = false;
            tlvcapturectrl_cmdidRet = 0;
            tlvcapturectrl_01Ret = 0;
            tlvcapturectrl_02Ret = 0;
            tlvcapturectrl_03Ret = 0;
            tlvcapturectrl_04Ret = 0;

            try
            {
                // The four control words and the command id go out unchanged, and their echoes
                // come back in the matching Ret outputs.
                res = dut.q5_tlvCapture((byte)phyid,
                    tlvcapturectrl_cmdid,
                    tlvcapturectrl_01,
                    tlvcapturectrl_02,
                    tlvcapturectrl_03,
                    tlvcapturectrl_04,
                    out tlvcapturectrl_cmdidRet,
                    out tlvcapturectrl_01Ret,
                    out tlvcapturectrl_02Ret,
                    out tlvcapturectrl_03Ret,
                    out tlvcapturectrl_04Ret
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_TlvCapture() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the prog adc osr.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="bandcode">The bandcode.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="adcosridx">The adcosridx.</param>
        /// <param name="concmode">The concmode.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_ProgAdcOsr(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        byte bandcode,
        UInt16 freq,
        Byte bwcode,
        Byte adcosridx,
        byte concmode,
        out Byte status
            )
        {
            // The zeroed status covers the exception path only.
            bool res = false;
            status = 0;

            try
            {
                res = dut.q5_progAdcOsr((byte)phyid,
                    bandcode,
                    freq,
                    bwcode,
                    adcosridx,
                    concmode,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_ProgAdcOsr() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the CFG test setup.
        /// </summary>
        /// <param name="clientcfg">The clientcfg.</param>
        /// <param name="server2fwcfg">The server2fwcfg.</param>
        /// <param name="maccfg">The maccfg.</param>
        /// <param name="hwaccesscfg">The hwaccesscfg.</param>
        /// <param name="userparm1">The userparm1.</param>
        /// <param name="userparm2">The userparm2.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_CfgTestSetup(
        UInt32 clientcfg,
        UInt32 server2fwcfg,
        UInt32 maccfg,
        UInt32 hwaccesscfg,
        UInt32 userparm1,
        UInt32 userparm2,
        out byte status
            )
        {
            // There is no phyid parameter, so this call is not tied to a specific PHY.
            bool res = false;
            status = 0;

            try
            {
                res = dut.q5_cfgTestSetup(clientcfg,
                    server2fwcfg,
                    maccfg,
                    hwaccesscfg,
                    userparm1,
                    userparm2,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_CfgTestSetup() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the comb cal.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="bandcode">The bandcode.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="adcosridx">The adcosridx.</param>
        /// <param name="dacosridx">The dacosridx.</param>
        /// <param name="txchmask">The txchmask.</param>
        /// <param name="rxchmask">The rxchmask.</param>
        /// <param name="concmode">The concmode.</param>
        /// <param name="chcal">The chcal.</param>
        /// <param name="toneidx">The toneidx.</param>
        /// <param name="homechain">The homechain.</param>
        /// <param name="dtim">The dtim.</param>
        /// <param name="clloc">The clloc.</param>
        /// <param name="combine">The combine.</param>
        /// <param name="plybcktoneidx">The plybcktoneidx.</param>
        /// <param name="iteration">The iteration.</param>
        /// <param name="isruncaltx">The isruncaltx.</param>
        /// <param name="userparm1">The userparm1.</param>
        /// <param name="userparm2">The userparm2.</param>
        /// <param name="userparm3">The userparm3.</param>
        /// <param name="userparm4">The userparm4.</param>
        /// <param name="userparm5">The userparm5.</param>
        /// <param name="userparm6">The userparm6.</param>
        /// <param name="userparm7">The userparm7.</param>
        /// <param name="userparm8">The userparm8.</param>
        /// <param name="plybcktones">The plybcktones.</param>
        /// <param name="lenplybcktones">The lenplybcktones.</param>
        /// <param name="prevresults_magtx">The prevresults_magtx.</param>
        /// <param name="prevresults_magrx">The prevresults_magrx.</param>
        /// <param name="prevresults_phasetx">The prevresults_phasetx.</param>
        /// <param name="prevresults_phaserx">The prevresults_phaserx.</param>
        /// <param name="cloffset">The cloffset.</param>
        /// <param name="max_offset">The max_offset.</param>
        /// <param name="numtxgains">The numtxgains.</param>
        /// <param name="caltonelist">The caltonelist.</param>
        /// <param name="playbacktones">The playbacktones.</param>
        /// <param name="initcal">The initcal.</param>
        /// <param name="haveprevresults">The haveprevresults.</param>
        /// <param name="verbose">The verbose.</param>
        /// <param name="dbs">The dbs.</param>
        /// <param name="iqiter">The iqiter.</param>
        /// <param name="cliter">The cliter.</param>
        /// <param name="playbacklen">The playbacklen.</param>
        /// <param name="dbstep">The dbstep.</param>
        /// <param name="calmode">The calmode.</param>
        /// <param name="clcorr_real">The clcorr_real.</param>
        /// <param name="clcorr_imag">The clcorr_imag.</param>
        /// <param name="txiqcorr_real">The txiqcorr_real.</param>
        /// <param name="txiqcorr_imag">The txiqcorr_imag.</param>
        /// <param name="rxiqcorr_real">The rxiqcorr_real.</param>
        /// <param name="rxiqcorr_imag">The rxiqcorr_imag.</param>
        /// <param name="trxgainpair_txgainidx">The trxgainpair_txgainidx.</param>
        /// <param name="trxgainpair_txdacgain">The trxgainpair_txdacgain.</param>
        /// <param name="trxgainpair_rxgainidx">The trxgainpair_rxgainidx.</param>
        /// <param name="prevresults_magtxRet">The prevresults_magtx ret.</param>
        /// <param name="prevresults_magrxRet">The prevresults_magrx ret.</param>
        /// <param name="prevresults_phasetxRet">The prevresults_phasetx ret.</param>
        /// <param name="prevresults_phaserxRet">The prevresults_phaserx ret.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_CombCal(
		QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        byte bandcode,
        UInt16 freq,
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
        UInt16 isruncaltx,
        UInt32 userparm1,
        UInt32 userparm2,
        UInt32 userparm3,
        UInt32 userparm4,
        UInt32 userparm5,
        UInt32 userparm6,
        UInt32 userparm7,
        UInt32 userparm8,
        UInt32[] plybcktones,
        UInt32 lenplybcktones,
        Int32[] prevresults_magtx,
        Int32[] prevresults_magrx,
        Int32[] prevresults_phasetx,
        Int32[] prevresults_phaserx,
        UInt32[] cloffset,
        UInt32 max_offset,
        UInt32 numtxgains,
        Int16[] caltonelist,
        Int16[] playbacktones,
        byte initcal,
        byte haveprevresults,
        byte verbose,
        byte dbs,
        byte iqiter,
        byte cliter,
        byte playbacklen,
        byte dbstep,
        byte calmode,
        out Int32[] clcorr_real,
        out Int32[] clcorr_imag,
        out Int32[] txiqcorr_real,
        out Int32[] txiqcorr_imag,
        out Int32[] rxiqcorr_real,
        out Int32[] rxiqcorr_imag,
        out Int32[] trxgainpair_txgainidx,
        out Int32[] trxgainpair_txdacgain,
        out Int32[] trxgainpair_rxgainidx,
        out Int32[] prevresults_magtxRet,
        out Int32[] prevresults_magrxRet,
        out Int32[] prevresults_phasetxRet,
        out Int32[] prevresults_phaserxRet,
        out Byte status
            )
        {
            // These preallocated sizes are 16 per entry for most outputs and 25 for the rxiqcorr
            // pair. They reach the caller only if dut throws before assigning its out arrays. On a
            // normal return, dut's arrays replace them, whatever their length.
            bool res = false;
            clcorr_real = new Int32[16];
            clcorr_imag = new Int32[16];
            txiqcorr_real = new Int32[16];
            txiqcorr_imag = new Int32[16];
            // The rxiqcorr arrays are preallocated at 25 elements rather than 16, so the two
            // groups of results do not have equal lengths on the exception path.
            rxiqcorr_real = new Int32[25];
            rxiqcorr_imag = new Int32[25];
            trxgainpair_txgainidx = new Int32[16];
            trxgainpair_txdacgain = new Int32[16];
            trxgainpair_rxgainidx = new Int32[16];
            prevresults_magtxRet = new Int32[16];
            prevresults_magrxRet = new Int32[16];
            prevresults_phasetxRet = new Int32[16];
            prevresults_phaserxRet = new Int32[16];
            status = 0;

            try
            {
                // lenplybcktones, numtxgains and max_offset are passed separately from the arrays
                // they relate to. Nothing here checks them against the array lengths.
                res = dut.q5_combCal(
                    (byte)phyid,
                    bandcode,
                    freq,
                    bwcode,
                    adcosridx,
                    dacosridx,
                    txchmask,
                    rxchmask,
                    concmode,
                    chcal,
                    toneidx,
                    homechain,
                    dtim,
                    clloc,
                    combine,
                    plybcktoneidx,
                    iteration,
                    isruncaltx,
                    userparm1,
                    userparm2,
                    userparm3,
                    userparm4,
                    userparm5,
                    userparm6,
                    userparm7,
                    userparm8,

                    plybcktones,
                    lenplybcktones,
                    prevresults_magtx,
                    prevresults_magrx,
                    prevresults_phasetx,
                    prevresults_phaserx,
                    cloffset,
                    max_offset,
                    numtxgains,
                    caltonelist,
                    playbacktones,
                    initcal,
                    haveprevresults,
                    verbose,
                    dbs,
                    iqiter,
                    cliter,
                    playbacklen,
                    dbstep,
                    calmode,

                    out clcorr_real,
                    out clcorr_imag,
                    out txiqcorr_real,
                    out txiqcorr_imag,
                    out rxiqcorr_real,
                    out rxiqcorr_imag,
                    out trxgainpair_txgainidx,
                    out trxgainpair_txdacgain,
                    out trxgainpair_rxgainidx,
                    out prevresults_magtxRet,
                    out prevresults_magrxRet,
                    out prevresults_phasetxRet,
                    out prevresults_phaserxRet,
                    out status
                    );
                // The prevresults_*Ret outputs are separate arrays from the prevresults_* inputs.
                // Callers that chain iterations must feed the Ret arrays back in themselves.
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_CombCal() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the prog DAC osr.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="bandcode">The bandcode.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="dacosridx">The dacosridx.</param>
        /// <param name="adcosridx">The adcosridx.</param>
        /// <param name="concmode">The concmode.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_ProgDacOsr(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        byte bandcode,
        UInt16 freq,
        Byte bwcode,
        Byte dacosridx,
        Byte adcosridx,
        byte concmode,
        out Byte status
            )
        {
            // The zeroed status covers the exception path only.
            bool res = false;
            status = 0;

            try
            {
                // Here dacosridx comes before adcosridx, the reverse of the order in
                // Q5_GenericHdlr4. A positional mix-up would compile without error.
                res = dut.q5_progDacOsr((byte)phyid,
                    bandcode,
                    freq,
                    bwcode,
                    dacosridx,
                    adcosridx,
                    concmode,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_ProgDacOsr() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the DBG.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="userparm14">The userparm14.</param>
        /// <param name="userparm15">The userparm15.</param>
        /// <param name="userparm16">The userparm16.</param>
        /// <param name="userparm1">The userparm1.</param>
        /// <param name="userparm2">The userparm2.</param>
        /// <param name="userparm3">The userparm3.</param>
        /// <param name="userparm4">The userparm4.</param>
        /// <param name="userparm5">The userparm5.</param>
        /// <param name="userparm6">The userparm6.</param>
        /// <param name="userparm7">The userparm7.</param>
        /// <param name="userparm8">The userparm8.</param>
        /// <param name="userparm9">The userparm9.</param>
        /// <param name="userparm10">The userparm10.</param>
        /// <param name="userparm11">The userparm11.</param>
        /// <param name="userparm12">The userparm12.</param>
        /// <param name="userparm13">The userparm13.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_Dbg(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        byte userparm14,
        byte userparm15,
        byte userparm16,
        UInt32 userparm1,
        UInt32 userparm2,
        UInt32 userparm3,
        UInt32 userparm4,
        UInt32 userparm5,
        UInt32 userparm6,
        UInt32 userparm7,
        UInt32 userparm8,
        UInt32 userparm9,
        UInt32 userparm10,
        UInt32 userparm11,
        UInt32 userparm12,
        UInt32 userparm13,
        out Byte status
            )
        {
            bool res = false;
            status = 0;

            try
            {
                // userparm14 to 16 are bytes and are sent before the UInt32 userparm1 to 13,
                // following the order this method declares.
                res = dut.q5_dbg((byte)phyid,
                    userparm14,
                    userparm15,
                    userparm16,
                    userparm1,
                    userparm2,
                    userparm3,
                    userparm4,
                    userparm5,
                    userparm6,
                    userparm7,
                    userparm8,
                    userparm9,
                    userparm10,
                    userparm11,
                    userparm12,
                    userparm13,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_Dbg() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the DPD cal.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="bandcode">The bandcode.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="concmode">The concmode.</param>
        /// <param name="txchmask">The txchmask.</param>
        /// <param name="rxchmask">The rxchmask.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="userparm1">The userparm1.</param>
        /// <param name="userparm2">The userparm2.</param>
        /// <param name="cur_tbl_idx">Index of the cur_tbl.</param>
        /// <param name="force_gain_enable">The force_gain_enable.</param>
        /// <param name="mcs">The MCS.</param>
        /// <param name="nss">The NSS.</param>
        /// <param name="mpdulen">The mpdulen.</param>
        /// <param name="ftpgcount">The ftpgcount.</param>
        /// <param name="pkttype">The pkttype.</param>
        /// <param name="ldpc">The ldpc.</param>
        /// <param name="stbc">The STBC.</param>
        /// <param name="gi">The gi.</param>
        /// <param name="ampdubit">The ampdubit.</param>
        /// <param name="chainmask">The chainmask.</param>
        /// <param name="paprdchmask">The paprdchmask.</param>
        /// <param name="dacgain">The dacgain.</param>
        /// <param name="gainidx">The gainidx.</param>
        /// <param name="rand">The rand.</param>
        /// <param name="payloadword0">The payloadword0.</param>
        /// <param name="payloadword1">The payloadword1.</param>
        /// <param name="ftpgdatatype">The ftpgdatatype.</param>
        /// <param name="payloadsel">The payloadsel.</param>
        /// <param name="pktbwcode">The pktbwcode.</param>
        /// <param name="tpc_glut_idx">Index of the tpc_glut.</param>
        /// <param name="paprd_type">Type of the paprd.</param>
        /// <param name="seed">The seed.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_DpdCal(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        byte bandcode,
        byte bwcode,
        byte concmode,
        byte txchmask,
        byte rxchmask,
        UInt16 freq,
        UInt32 userparm1,
        UInt32 userparm2,
        UInt32 cur_tbl_idx,
        UInt32 force_gain_enable,
        UInt32 mcs,
        UInt32 nss,
        UInt16 mpdulen,
        UInt16 ftpgcount,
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
        out Byte status
            )
        {
            bool res = false;
            status = 0;

            try
            {
                // dacgain is signed. The other byte-sized gain and index arguments are unsigned
                // and are passed as given.
                res = dut.q5_dpdCal((byte)phyid,
                    bandcode,
                    bwcode,
                    concmode,
                    txchmask,
                    rxchmask,
                    freq,
                    userparm1,
                    userparm2,
                    cur_tbl_idx,
                    force_gain_enable,
                    mcs,
                    nss,
                    mpdulen,
                    ftpgcount,
                    pkttype,
                    ldpc,
                    stbc,
                    gi,
                    ampdubit,
                    chainmask,
                    paprdchmask,
                    dacgain,
                    gainidx,
                    rand,
                    payloadword0,
                    payloadword1,
                    ftpgdatatype,
                    payloadsel,
                    pktbwcode,
                    tpc_glut_idx,
                    paprd_type,
                    seed,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_DpdCal() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the FTPG rx.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="rxchmask">The rxchmask.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="bandcode">The bandcode.</param>
        /// <param name="numpkts">The numpkts.</param>
        /// <param name="rxtimeoutsecs">The rxtimeoutsecs.</param>
        /// <param name="mcs">The MCS.</param>
        /// <param name="nss">The NSS.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="pkttype">The pkttype.</param>
        /// <param name="pktbwcode">The pktbwcode.</param>
        /// <param name="ftpgdatatype">The ftpgdatatype.</param>
        /// <param name="enable">The enable.</param>
        /// <param name="cbstate">The cbstate.</param>
        /// <param name="rate">The rate.</param>
        /// <param name="ratebw">The ratebw.</param>
        /// <param name="chainmasks">The chainmasks.</param>
        /// <param name="wifi_standard">The wifi_standard.</param>
        /// <param name="txchmask">The txchmask.</param>
        /// <param name="status">The status.</param>
        /// <param name="rxchmaskRet">The rxchmask ret.</param>
        /// <param name="bwcodeRet">The bwcode ret.</param>
        /// <param name="crcchkcnt">The crcchkcnt.</param>
        /// <param name="crcpasscnt">The crcpasscnt.</param>
        /// <param name="numpktsRet">The numpkts ret.</param>
        /// <param name="rxtimeoutsecsRet">The rxtimeoutsecs ret.</param>
        /// <param name="mcsRet">The MCS ret.</param>
        /// <param name="freqRet">The freq ret.</param>
        /// <param name="bandcodeRet">The bandcode ret.</param>
        /// <param name="pkttypeRet">The pkttype ret.</param>
        /// <param name="pktbwcodeRet">The pktbwcode ret.</param>
        /// <returns></returns>
        public bool Q5_FtpgRx(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        byte rxchmask,
        byte bwcode,
        byte bandcode,
        UInt16 numpkts,
        UInt16 rxtimeoutsecs,
        UInt32 mcs,
        UInt32 nss,
        UInt16 freq,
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
        out Byte status,
        out Byte rxchmaskRet,
        out Byte bwcodeRet,
        out UInt16 crcchkcnt,
        out UInt16 crcpasscnt,
        out UInt16 numpktsRet,
        out UInt16 rxtimeoutsecsRet,
        out UInt32 mcsRet,
        out UInt16 freqRet,
        out byte bandcodeRet,
        out byte pkttypeRet,
        out byte pktbwcodeRet
            )
        {
            // All eleven echoed and counted outputs are zeroed. On the exception path, crcchkcnt
            // and crcpasscnt read 0/0.
            bool res = false;
            status = 0;
            rxchmaskRet = 0;
            bwcodeRet = 0;
            crcchkcnt = 0;
            crcpasscnt = 0;
            numpktsRet = 0;
            rxtimeoutsecsRet = 0;
            mcsRet = 0;
            freqRet = 0;
            bandcodeRet = 0;
            pkttypeRet = 0;
            pktbwcodeRet = 0;

            try
            {
                // chainmasks is passed by reference and is not checked for null or length here.
                res = dut.q5_ftpgRx((byte)phyid,
                    rxchmask,
                    bwcode,
                    bandcode,
                    numpkts,
                    rxtimeoutsecs,
                    mcs,
                    nss,
                    freq,
                    pkttype,
                    pktbwcode,
                    ftpgdatatype,
                    enable,
                    cbstate,
                    rate,
                    ratebw,
					chainmasks,
					wifi_standard,
                    txchmask,
                    out status,
                    out rxchmaskRet,
                    out bwcodeRet,
                    out crcchkcnt,
                    out crcpasscnt,
                    out numpktsRet,
                    out rxtimeoutsecsRet,
                    out mcsRet,
                    out freqRet,
                    out bandcodeRet,
                    out pkttypeRet,
                    out pktbwcodeRet
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_FtpgRx() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the FTPG tx.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="pkttype">The pkttype.</param>
        /// <param name="pktsubtype">The pktsubtype.</param>
        /// <param name="numusers">The numusers.</param>
        /// <param name="mcs">The MCS.</param>
        /// <param name="gi">The gi.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="mpdulen">The mpdulen.</param>
        /// <param name="nss">The NSS.</param>
        /// <param name="ldpc">The ldpc.</param>
        /// <param name="stbc">The STBC.</param>
        /// <param name="ampdubit">The ampdubit.</param>
        /// <param name="rxchmask">The rxchmask.</param>
        /// <param name="paprdchmask">The paprdchmask.</param>
        /// <param name="dpd_en">The dpd_en.</param>
        /// <param name="rand">The rand.</param>
        /// <param name="seed">The seed.</param>
        /// <param name="payloadword0">The payloadword0.</param>
        /// <param name="payloadword1">The payloadword1.</param>
        /// <param name="ftpgcount">The ftpgcount.</param>
        /// <param name="ftpgdatatype">The ftpgdatatype.</param>
        /// <param name="payloadsel">The payloadsel.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="pktbwcode">The pktbwcode.</param>
        /// <param name="txchmask">The txchmask.</param>
        /// <param name="pkterrtype">The pkterrtype.</param>
        /// <param name="pkterrval">The pkterrval.</param>
        /// <param name="dynprichn">The dynprichn.</param>
        /// <param name="afactor">The afactor.</param>
        /// <param name="enable">The enable.</param>
        /// <param name="cbstate">The cbstate.</param>
        /// <param name="rate">The rate.</param>
        /// <param name="ratebw">The ratebw.</param>
        /// <param name="ibfcal_en">The ibfcal_en.</param>
        /// <param name="wifi_standard">The wifi_standard.</param>
        /// <param name="chainmasks">The chainmasks.</param>
        /// <param name="schemecodeidxpri80">The schemecodeidxpri80.</param>
        /// <param name="dummyruidxpri80">The dummyruidxpri80.</param>
        /// <param name="schemecodeidxsec80">The schemecodeidxsec80.</param>
        /// <param name="dummyruidxsec80">The dummyruidxsec80.</param>
        /// <param name="tpcparamsi">The tpcparamsi.</param>
        /// <param name="txpwrshared">The txpwrshared.</param>
        /// <param name="txpwrunshared">The txpwrunshared.</param>
        /// <param name="ftpggentlvparamidx">The ftpggentlvparamidx.</param>
        /// <param name="ftpggentlvparamval">The ftpggentlvparamval.</param>
        /// <param name="loglvlmask">The loglvlmask.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_FtpgTx(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        byte pkttype,
        byte pktsubtype,
        byte numusers,
        UInt32 mcs,
        byte gi,
        byte bwcode,
        UInt16 mpdulen,
        UInt32 nss,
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
        UInt16 ftpgcount,
        byte ftpgdatatype,
        byte payloadsel,
        UInt16 freq,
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
        UInt32 schemecodeidxpri80,
        UInt32 dummyruidxpri80,
        UInt32 schemecodeidxsec80,
        UInt32 dummyruidxsec80,
        UInt32 tpcparamsi,
        UInt32 txpwrshared,
        UInt32 txpwrunshared,
        UInt32[] ftpggentlvparamidx,
        UInt32[] ftpggentlvparamval,
        UInt16 loglvlmask,
        out Byte status
            )
        {
            // The zeroed status covers the exception path only.
            bool res = false;
            status = 0;

            try
            {
                // ftpggentlvparamidx and ftpggentlvparamval are passed as a pair of arrays.
                // Nothing here checks that they have the same length.
                res = dut.q5_ftpgTx((byte)phyid,
                    pkttype,
                    pktsubtype,
                    numusers,
                    mcs,
                    gi,
                    bwcode,
                    mpdulen,
                    nss,
                    ldpc,
                    stbc,
                    ampdubit,
                    rxchmask,
                    paprdchmask,
                    dpd_en,
                    rand,
                    seed,
                    payloadword0,
                    payloadword1,
                    ftpgcount,
                    ftpgdatatype,
                    payloadsel,
                    freq,
                    pktbwcode,
                    txchmask,
                    pkterrtype,
                    pkterrval,
                    dynprichn,
                    afactor,
                    enable,
                    cbstate,
                    rate,
                    ratebw,
                    ibfcal_en,
                    wifi_standard,
					chainmasks,
                    schemecodeidxpri80,
                    dummyruidxpri80,
                    schemecodeidxsec80,
                    dummyruidxsec80,
                    tpcparamsi,
                    txpwrshared,
                    txpwrunshared,
                    ftpggentlvparamidx,
                    ftpggentlvparamval,
                    loglvlmask,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_FtpgTx() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the CFR.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="pkttype">The pkttype.</param>
        /// <param name="cfr_sample">The CFR_Sample.</param>
        /// <param name="pktid">The pktid.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_GetCfr(QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
            byte pkttype,
        out UInt32[] cfr_sample,
        out byte pktid,
        out Byte status
            )
        {
            bool res = false;
            // This 256-element array is only what the caller keeps if dut throws before assigning
            // cfr_sample. On a normal return, dut's array replaces it.
            cfr_sample = new UInt32[256];
            pktid = 0;
            status = 0;

            try
            {
                res = dut.q5_getCfr((byte)phyid,
                    pkttype,
                    out cfr_sample,
                    out pktid,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_GetCfr() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the CIR.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="pkttype">The pkttype.</param>
        /// <param name="sample">The sample.</param>
        /// <param name="pktid">The pktid.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_GetCir(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
            byte pkttype,
        out UInt32[] sample,
        out byte pktid,
        out Byte status
            )
        {
            bool res = false;
            // This 256-element array is only what the caller keeps if dut throws before assigning
            // sample. On a normal return, dut's array replaces it.
            sample = new UInt32[256];
            pktid = 0;
            status = 0;

            try
            {
                res = dut.q5_getCir((byte)phyid,
                    pkttype,
                    out sample,
                    out pktid,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_GetCir() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the RTT.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="pkttype">The pkttype.</param>
        /// <param name="pktid">The pktid.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="gi">The gi.</param>
        /// <param name="mcs">The MCS.</param>
        /// <param name="nss">The NSS.</param>
        /// <param name="rtt">The RTT.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_GetRtt(
            QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        byte pkttype,
        out Byte pktid,
        out Byte bwcode,
        out Byte gi,
        out UInt32 mcs,
        out UInt32 nss,
        out UInt16 rtt,
        out Byte status
            )
        {
            // Every output is an out value, and all are zeroed so that a thrown call returns
            // zeros.
            bool res = false;
            pktid = 0;
            bwcode = 0;
            gi = 0;
            mcs = 0;
            nss = 0;
            rtt = 0;
            status = 0;

            try
            {
                res = dut.q5_getRtt((byte)phyid,
                    pkttype,
                    out pktid,
                    out bwcode,
                    out gi,
                    out mcs,
                    out nss,
                    out rtt,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_GetRtt() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the MAC.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="bandcode">The bandcode.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="txchmask">The txchmask.</param>
        /// <param name="rxchmask">The rxchmask.</param>
        /// <param name="concmode">The concmode.</param>
        /// <param name="userparm1">The userparm1.</param>
        /// <param name="userparm2">The userparm2.</param>
        /// <param name="userparm3">The userparm3.</param>
        /// <param name="userparm4">The userparm4.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_InitMac(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        byte bandcode,
        UInt16 freq,
        byte bwcode,
        byte txchmask,
        byte rxchmask,
        byte concmode,
        UInt32 userparm1,
        UInt32 userparm2,
        UInt32 userparm3,
        UInt32 userparm4,
        out byte status
            )
        {
            bool res = false;
            status = 0;

            try
            {
                // The txchmask and rxchmask arguments come before concmode here, but after
                // userparm4 in Q5_InitMac2.
                res = dut.q5_initMac((byte)phyid,
                    bandcode,
                    freq,
                    bwcode,
                    txchmask,
                    rxchmask,
                    concmode,
                    userparm1,
                    userparm2,
                    userparm3,
                    userparm4,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_InitMac() failed: " + e.Message);
                return false;
            }

        }

        /// <summary>
        /// Q5_s the initialize MAC2.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="bandcode">The bandcode.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="adcosridx">The adcosridx.</param>
        /// <param name="dacosridx">The dacosridx.</param>
        /// <param name="concmode">The concmode.</param>
        /// <param name="userparm1">The userparm1.</param>
        /// <param name="userparm2">The userparm2.</param>
        /// <param name="userparm3">The userparm3.</param>
        /// <param name="userparm4">The userparm4.</param>
        /// <param name="txchmask">The txchmask.</param>
        /// <param name="rxchmask">The rxchmask.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_InitMac2(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        byte bandcode,
        UInt16 freq,
        byte bwcode,
        byte adcosridx,
        byte dacosridx,
        byte concmode,
        UInt32 userparm1,
        UInt32 userparm2,
        UInt32 userparm3,
        UInt32 userparm4,
        byte txchmask,
        byte rxchmask,
        out byte status
            )
        {
            bool res = false;
            status = 0;

            try
            {
                // The argument order differs from Q5_InitMac: the osr indexes come after bwcode
                // and the chain masks come last.
                res = dut.q5_initMac2((byte)phyid,
                    bandcode,
                    freq,
                    bwcode,
                    adcosridx,
                    dacosridx,
                    concmode,
                    userparm1,
                    userparm2,
                    userparm3,
                    userparm4,
                    txchmask,
                    rxchmask,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_InitMac2() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the iter cal multitone.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="bandcode">The bandcode.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="adcosridx">The adcosridx.</param>
        /// <param name="dacosridx">The dacosridx.</param>
        /// <param name="concmode">The concmode.</param>
        /// <param name="userparm1">The userparm1.</param>
        /// <param name="userparm2">The userparm2.</param>
        /// <param name="userparm3">The userparm3.</param>
        /// <param name="userparm4">The userparm4.</param>
        /// <param name="userparm5">The userparm5.</param>
        /// <param name="userparm6">The userparm6.</param>
        /// <param name="userparm7">The userparm7.</param>
        /// <param name="userparm8">The userparm8.</param>
        /// <param name="numtxgains">The numtxgains.</param>
        /// <param name="txchmask">The txchmask.</param>
        /// <param name="rxchmask">The rxchmask.</param>
        /// <param name="use_cosim_setting">The use_cosim_setting.</param>
        /// <param name="chain">The chain.</param>
        /// <param name="homechain">The homechain.</param>
        /// <param name="verbose">The verbose.</param>
        /// <param name="dtim">The dtim.</param>
        /// <param name="dbs">The dbs.</param>
        /// <param name="combine">The combine.</param>
        /// <param name="iqiter">The iqiter.</param>
        /// <param name="cliter">The cliter.</param>
        /// <param name="clloc">The clloc.</param>
        /// <param name="isruncaltx">The isruncaltx.</param>
        /// <param name="caltonelist">The caltonelist.</param>
        /// <param name="playbacktones">The playbacktones.</param>
        /// <param name="playbacklen">The playbacklen.</param>
        /// <param name="dbstep">The dbstep.</param>
        /// <param name="calmode">The calmode.</param>
        /// <param name="status">The status.</param>
        /// <param name="numgainscaled">The numgainscaled.</param>
        /// <returns></returns>
        public bool Q5_IterCalMultitone(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        byte bandcode,
        UInt16 freq,
        byte bwcode,
        byte adcosridx,
        byte dacosridx,
        byte concmode,
        UInt32 userparm1,
        UInt32 userparm2,
        UInt32 userparm3,
        UInt32 userparm4,
        UInt32 userparm5,
        UInt32 userparm6,
        UInt32 userparm7,
        UInt32 userparm8,
        UInt32 numtxgains,
        byte txchmask,
        byte rxchmask,
        byte use_cosim_setting,
        byte chain,
        byte homechain,
        byte verbose,
        byte dtim,
        byte dbs,
        byte combine,
        byte iqiter,
        byte cliter,
        byte clloc,
        UInt16 isruncaltx,
        Int16[] caltonelist,
        Int16[] playbacktones,
        byte playbacklen,
        byte dbstep,
        byte calmode,
        out byte status,
        out byte numgainscaled
            )
        {
            // Both outputs are zeroed. numgainscaled reads 0 if the call throws.
            bool res = false;
            status = 0;
            numgainscaled = 0;

            try
            {
                // caltonelist and playbacktones go through unchecked. playbacklen is sent
                // separately and is not compared with either array's length.
                res = dut.q5_iterCalMultitone(
                    (byte)phyid,
                    bandcode,
                    freq,
                    bwcode,
                    adcosridx,
                    dacosridx,
                    concmode,
                    userparm1,
                    userparm2,
                    userparm3,
                    userparm4,
                    userparm5,
                    userparm6,
                    userparm7,
                    userparm8,
                    numtxgains,
                    txchmask,
                    rxchmask,
                    use_cosim_setting,
                    chain,
                    homechain,
                    verbose,
                    dtim,
                    dbs,
                    combine,
                    iqiter,
                    cliter,
                    clloc,
                    isruncaltx,
                    caltonelist,
                    playbacktones,
                    playbacklen,
                    dbstep,
                    calmode,
                    out status,
                    out numgainscaled
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_IterCalMultitone() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Q5_s the iter comb cal.
        /// </summary>
        /// <param name="phyid">The phyid.</param>
        /// <param name="bandcode">The bandcode.</param>
        /// <param name="freq">The freq.</param>
        /// <param name="bwcode">The bwcode.</param>
        /// <param name="adcosridx">The adcosridx.</param>
        /// <param name="dacosridx">The dacosridx.</param>
        /// <param name="txchmask">The txchmask.</param>
        /// <param name="rxchmask">The rxchmask.</param>
        /// <param name="concmode">The concmode.</param>
        /// <param name="chcal">The chcal.</param>
        /// <param name="toneidx">The toneidx.</param>
        /// <param name="cliter">The cliter.</param>
        /// <param name="iqiter">The iqiter.</param>
        /// <param name="firstcaltone">The firstcaltone.</param>
        /// <param name="homechain">The homechain.</param>
        /// <param name="userparm1">The userparm1.</param>
        /// <param name="userparm2">The userparm2.</param>
        /// <param name="userparm3">The userparm3.</param>
        /// <param name="userparm4">The userparm4.</param>
        /// <param name="userparm5">The userparm5.</param>
        /// <param name="userparm6">The userparm6.</param>
        /// <param name="userparm7">The userparm7.</param>
        /// <param name="userparm8">The userparm8.</param>
        /// <param name="numtxgains">The numtxgains.</param>
        /// <param name="isruncaltx">The isruncaltx.</param>
        /// <param name="caltonelist">The caltonelist.</param>
        /// <param name="playbacktones">The playbacktones.</param>
        /// <param name="dtim">The dtim.</param>
        /// <param name="chain">The chain.</param>
        /// <param name="verbose">The verbose.</param>
        /// <param name="dbs">The dbs.</param>
        /// <param name="combine">The combine.</param>
        /// <param name="clloc">The clloc.</param>
        /// <param name="playbacklen">The playbacklen.</param>
        /// <param name="dbstep">The dbstep.</param>
        /// <param name="calmode">The calmode.</param>
        /// <param name="txiqcorr_real">The txiqcorr_real.</param>
        /// <param name="txiqcorr_imag">The txiqcorr_imag.</param>
        /// <param name="rxiqcorr_real">The rxiqcorr_real.</param>
        /// <param name="rxiqcorr_imag">The rxiqcorr_imag.</param>
        /// <param name="trxgainpair_txgainidx">The trxgainpair_txgainidx.</param>
        /// <param name="trxgainpair_txdacgain">The trxgainpair_txdacgain.</param>
        /// <param name="trxgainpair_rxgainidx">The trxgainpair_rxgainidx.</param>
        /// <param name="clcorr_real">The clcorr_real.</param>
        /// <param name="clcorr_imag">The clcorr_imag.</param>
        /// <param name="prevresults_magtx">The prevresults_magtx.</param>
        /// <param name="prevresults_magrx">The prevresults_magrx.</param>
        /// <param name="prevresults_phasetx">The prevresults_phasetx.</param>
        /// <param name="prevresults_phaserx">The prevresults_phaserx.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public bool Q5_IterCombCal(
        QMSLPhone.Phone.WLAN_UniversalPhyID phyid,
        byte bandcode,
        UInt16 freq,
        byte bwcode,
        byte adcosridx,
        byte dacosridx,
        byte txchmask,
        byte rxchmask,
        byte concmode,
        byte chcal,
        byte toneidx,
        byte cliter,
        byte iqiter,
        byte firstcaltone,
        byte homechain,
        UInt32 userparm1,
        UInt32 userparm2,
        UInt32 userparm3,
        UInt32 userparm4,
        UInt32 userparm5,
        UInt32 userparm6,
        UInt32 userparm7,
        UInt32 userparm8,
        UInt32 numtxgains,
        UInt16 isruncaltx,
        Int16[] caltonelist,
        Int16[] playbacktones,
        byte dtim,
        byte chain,
        byte verbose,
        byte dbs,
        byte combine,
        byte clloc,
        byte playbacklen,
        byte dbstep,
        byte calmode,
        out Int32[] txiqcorr_real,
        out Int32[] txiqcorr_imag,
        out Int32[] rxiqcorr_real,
        out Int32[] rxiqcorr_imag,
        out Int32[] trxgainpair_txgainidx,
        out Int32[] trxgainpair_txdacgain,
        out Int32[] trxgainpair_rxgainidx,
        out Int32[] clcorr_real,
        out Int32[] clcorr_imag,
        out Int32[] prevresults_magtx,
        out Int32[] prevresults_magrx,
        out Int32[] prevresults_phasetx,
        out Int32[] prevresults_phaserx,
        out Byte status
            )
        {
            // These are the same preallocated sizes as in Q5_CombCal, 16 per entry and 25 for the
            // rxiqcorr pair. They only survive on the exception path, since dut's out arrays
            // replace them on return.
            bool res = false;
            txiqcorr_real = new Int32[16];
            txiqcorr_imag = new Int32[16];
            rxiqcorr_real = new Int32[25];
            rxiqcorr_imag = new Int32[25];
            trxgainpair_txgainidx = new Int32[16];
            trxgainpair_txdacgain = new Int32[16];
            trxgainpair_rxgainidx = new Int32[16];
            clcorr_real = new Int32[16];
            clcorr_imag = new Int32[16];
            prevresults_magtx = new Int32[16];
            prevresults_magrx = new Int32[16];
            prevresults_phasetx = new Int32[16];
            prevresults_phaserx = new Int32[16];
            status = 0;

            try
            {
                // Unlike Q5_CombCal, this call passes no previous results in. The prevresults
                // arrays are outputs only.
                res = dut.q5_iterCombCal(
                    (byte)phyid,
                    bandcode,
                    freq,
                    bwcode,
                    adcosridx,
                    dacosridx,
                    txchmask,
                    rxchmask,
                    concmode,
                    chcal,
                    toneidx,
                    cliter,
                    iqiter,
                    firstcaltone,
                    homechain,
                    userparm1,
                    userparm2,
                    userparm3,
                    userparm4,
                    userparm5,
                    userparm6,
                    userparm7,
                    userparm8,
                    numtxgains,
                    isruncaltx,
                    caltonelist,
                    playbacktones,
                    dtim,
                    chain,
                    verbose,
                    dbs,
                    combine,
                    clloc,
                    playbacklen,
                    dbstep,
                    calmode,
                    out txiqcorr_real,
                    out txiqcorr_imag,
                    out rxiqcorr_real,
                    out rxiqcorr_imag,
                    out trxgainpair_txgainidx,
                    out trxgainpair_txdacgain,
                    out trxgainpair_rxgainidx,
                    out clcorr_real,
                    out clcorr_imag,
                    out prevresults_magtx,
                    out prevresults_magrx,
                    out prevresults_phasetx,
                    out prevresults_phaserx,
                    out status
                    );
                return res;
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Q5_IterCombCal() failed: " + e.Message);
                return false;
            }
        }
        #endregion
    }
}
