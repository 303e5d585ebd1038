/*
 * Drives a WLAN chip under test through Q5 TLV2 factory-test commands, one method per command, all
 * over the shared Phone.PhoneInstance connection. Each method follows the same sequence: it opens
 * a command with FTM_WLAN_TLV2_CreateQ5 and a TLV2_CMD_Q5 code, attaches named parameters, sends
 * with FTM_WLAN_TLV2_CompleteQ5, then reads named reply values back. Scalar values travel as
 * decimal text through tlv2AddRspParamQ5 and return through tlv2GetRspParamQ5, while the
 * event-capture command moves uint arrays as raw byte buffers. No handle is passed between these
 * calls, so one command's create, add, complete and read steps should finish before the next
 * command starts. Every method returns true once its reads succeed; the device's outcome is in out
 * values such as status.
 */
using System;
using System.Text;
using QC.QMSLPhone;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {


        private int WlanID = 0;
        protected Boolean NFECAL = false;
        protected Boolean DTIM_mode = false;
        private PhyID PHYID = PhyID.A;

        /// <summary>
        /// Sends the clear-config-parameter command for one parameter id and value on one phy, then
        /// returns status, miscflags, userrspparm4 and cfgset from the reply. The string keys, not
        /// the C# argument names, are what the device sees, so renaming an argument is harmless but
        /// changing a literal changes the request.
        /// </summary>
        public override bool q5_clrCfgParm(byte phyid, uint parmid, uint val, byte userparm14 , byte userparm15 , byte userparm16 , out byte status, out byte miscflags, out byte userrspparm4, out uint cfgset)
        {
            // Every method in this class works through this one instance; the command opened next
            // is the one the following add calls attach to.
            Phone m_Phone = Phone.PhoneInstance;

            // The TLV2_CMD_Q5 value is cast to ushort, the command-code type CreateQ5 takes here;
            // the parameters added after this line belong to this command.
            m_Phone.FTM_WLAN_TLV2_CreateQ5((ushort)TLV2_CMD_Q5.WLAN_FTM_CLR_CFG_PARM_CMD);
            // Each value is passed as decimal text, e.g. phyid 1 becomes "1".
            tlv2AddRspParamQ5("phyid", System.Convert.ToString(phyid));
            tlv2AddRspParamQ5("parmid", System.Convert.ToString(parmid));
            tlv2AddRspParamQ5("val", System.Convert.ToString(val));
            tlv2AddRspParamQ5("userparm14", System.Convert.ToString(userparm14));
            tlv2AddRspParamQ5("userparm15", System.Convert.ToString(userparm15));
            tlv2AddRspParamQ5("userparm16", System.Convert.ToString(userparm16));
            // All reads below come after this send, so the order create, add, complete, read has
            // to be kept.
            m_Phone.FTM_WLAN_TLV2_CompleteQ5();

            // Convert.ToByte throws OverflowException for a value above 255 rather than truncating
            // it, so an out-of-range reply field ends the call with an exception instead of
            // returning a clipped status.
            status = System.Convert.ToByte(tlv2GetRspParamQ5("status"));
            miscflags = System.Convert.ToByte(tlv2GetRspParamQ5("miscflags"));
            userrspparm4 = System.Convert.ToByte(tlv2GetRspParamQ5("userrspparm4"));
            cfgset = System.Convert.ToUInt32(tlv2GetRspParamQ5("cfgset"));
            // True is returned whatever the device reports; the caller has to inspect status to
            // learn the outcome.
            return true;
        }
        /// <summary>
        /// Sends the DCM command with the ng2 and ng0 generator settings, DCM register selection,
        /// gain words, DDR signal address range and repeat count, frequency and chain mask, all as
        /// decimal text, and returns the echoed test type and status. Gain and frequency for each
        /// generator are passed as separate sign, int and float bytes, so the caller supplies each
        /// of those values as three fields.
        /// </summary>
        public override bool q5_dcm(byte dcmtesttype, byte ng2_use, byte ng2_en, byte ng2_zero, byte ng2_mode, byte ng2_type, byte ng2_gain_sign, byte ng2_gain_int, byte ng2_gain_float, byte ng2_freq_sign, byte ng2_freq_int, byte ng2_freq_float, ushort ng2_pulse_width, ushort ng2_pri, byte ng2_pulse_num, byte ng2_burst_num, byte ng2_chirp_bw_int, byte ng2_chirp_bw_float, byte ng0_en, byte ng0_gain_sign, byte ng0_gain_int, byte ng0_gain_float, uint dcmbase, uint dcmcmd, uint dcmmoduleidx, uint gainhi, uint gainlo, uint channeltype, uint ddrsignalstartaddr, uint ddrsignalstopaddr, uint ddrsignalrptcount, ushort freq, byte chainmask, out byte dcmtesttypeRet, out byte status)
        {
            Phone m_Phone = Phone.PhoneInstance;

            m_Phone.FTM_WLAN_TLV2_CreateQ5((ushort)TLV2_CMD_Q5.WLAN_FTM_DCM);
            tlv2AddRspParamQ5("dcmtesttype", System.Convert.ToString(dcmtesttype));
            tlv2AddRspParamQ5("ng2_use", System.Convert.ToString(ng2_use));
            tlv2AddRspParamQ5("ng2_en", System.Convert.ToString(ng2_en));
            tlv2AddRspParamQ5("ng2_zero", System.Convert.ToString(ng2_zero));
            tlv2AddRspParamQ5("ng2_mode", System.Convert.ToString(ng2_mode));
            tlv2AddRspParamQ5("ng2_type", System.Convert.ToString(ng2_type));
            tlv2AddRspParamQ5("ng2_gain_sign", System.Convert.ToString(ng2_gain_sign));
            tlv2AddRspParamQ5("ng2_gain_int", System.Convert.ToString(ng2_gain_int));
            tlv2AddRspParamQ5("ng2_gain_float", System.Convert.ToString(ng2_gain_float));
            tlv2AddRspParamQ5("ng2_freq_sign", System.Convert.ToString(ng2_freq_sign));
            tlv2AddRspParamQ5("ng2_freq_int", System.Convert.ToString(ng2_freq_int));
            tlv2AddRspParamQ5("ng2_freq_float", System.Convert.ToString(ng2_freq_float));
            // ng2_pulse_width and ng2_pri are ushort, so values up to 65535 go out here, unlike
            // the neighbouring byte fields capped at 255.
            tlv2AddRspParamQ5("ng2_pulse_width", System.Convert.ToString(ng2_pulse_width));
            tlv2AddRspParamQ5("ng2_pri", System.Convert.ToString(ng2_pri));
            tlv2AddRspParamQ5("ng2_pulse_num", System.Convert.ToString(ng2_pulse_num));
            tlv2AddRspParamQ5("ng2_burst_num", System.Convert.ToString(ng2_burst_num));
            tlv2AddRspParamQ5("ng2_chirp_bw_int", System.Convert.ToString(ng2_chirp_bw_int));
            tlv2AddRspParamQ5("ng2_chirp_bw_float", System.Convert.ToString(ng2_chirp_bw_float));
            tlv2AddRspParamQ5("ng0_en", System.Convert.ToString(ng0_en));
            tlv2AddRspParamQ5("ng0_gain_sign", System.Convert.ToString(ng0_gain_sign));
            tlv2AddRspParamQ5("ng0_gain_int", System.Convert.ToString(ng0_gain_int));
            tlv2AddRspParamQ5("ng0_gain_float", System.Convert.ToString(ng0_gain_float));
            // The dcm and ddr words are uint and go out as unsigned decimal text, e.g. 0xFFFFFFFF
            // is sent as 4294967295, not -1.
            tlv2AddRspParamQ5("dcmbase", System.Convert.ToString(dcmbase));
            tlv2AddRspParamQ5("dcmcmd", System.Convert.ToString(dcmcmd));
            tlv2AddRspParamQ5("dcmmoduleidx", System.Convert.ToString(dcmmoduleidx));
            tlv2AddRspParamQ5("gainhi", System.Convert.ToString(gainhi));
            tlv2AddRspParamQ5("gainlo", System.Convert.ToString(gainlo));
            tlv2AddRspParamQ5("channeltype", System.Convert.ToString(channeltype));
            tlv2AddRspParamQ5("ddrsignalstartaddr", System.Convert.ToString(ddrsignalstartaddr));
            tlv2AddRspParamQ5("ddrsignalstopaddr", System.Convert.ToString(ddrsignalstopaddr));
            tlv2AddRspParamQ5("ddrsignalrptcount", System.Convert.ToString(ddrsignalrptcount));
            tlv2AddRspParamQ5("freq", System.Convert.ToString(freq));
            tlv2AddRspParamQ5("chainmask", System.Convert.ToString(chainmask));
            m_Phone.FTM_WLAN_TLV2_CompleteQ5();

            // The test type is read back under the same key it was sent with and returned as
            // dcmtesttypeRet, so the caller can compare it with the requested dcmtesttype.
            dcmtesttypeRet = System.Convert.ToByte(tlv2GetRspParamQ5("dcmtesttype"));
            status = System.Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }
        /// <summary>
        /// Sends the DFS command for one phy with bandwidth code, pulse count, the contigs80p80 and
        /// pri80left bytes, two test parameters and a detector id, and returns only status.
        /// </summary>
        public override bool q5_dfs(byte phyid, byte bwcode, ushort pulsecount, byte contigs80p80, byte pri80left, byte testparam1, byte testparam2, byte detid, out byte status)
        {
            Phone m_Phone = Phone.PhoneInstance;

            m_Phone.FTM_WLAN_TLV2_CreateQ5((ushort)TLV2_CMD_Q5.WLAN_FTM_DFS);
            tlv2AddRspParamQ5("phyid", System.Convert.ToString(phyid));
            tlv2AddRspParamQ5("bwcode", System.Convert.ToString(bwcode));
            // pulsecount is a ushort, so it ranges 0 to 65535 while the other fields here are
            // single bytes.
            tlv2AddRspParamQ5("pulsecount", System.Convert.ToString(pulsecount));
            tlv2AddRspParamQ5("contigs80p80", System.Convert.ToString(contigs80p80));
            tlv2AddRspParamQ5("pri80left", System.Convert.ToString(pri80left));
            tlv2AddRspParamQ5("testparam1", System.Convert.ToString(testparam1));
            tlv2AddRspParamQ5("testparam2", System.Convert.ToString(testparam2));
            tlv2AddRspParamQ5("detid", System.Convert.ToString(detid));
            m_Phone.FTM_WLAN_TLV2_CompleteQ5();

            status = System.Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }
        /// <summary>
        /// Configures or dumps phy debug event capture: scalar CSR settings go as decimal text,
        /// fifteen module control arrays go as raw bytes, and after the send two 10240-entry uint
        /// arrays are read back. Each module array must hold at least 10 uints; only its first 10
        /// are sent, and extra elements are ignored.
        /// </summary>
        public override bool q5_eventCapture(byte phyid, uint config_or_dump, uint bank_number, uint csr_phydbg_clockon, uint csr_tracer_capture, uint csr_capture_events_2banks, uint csr_capture_mode, uint csr_ftpg_bank, uint csr_playback_bank, uint csr_capture_bank, uint csr_capture_trig_cond, uint csr_capture_trig_mask_hi, uint csr_capture_trig_pattern_hi, uint csr_capture_trig_mask_lo, uint csr_capture_trig_pattern_lo, uint csr_capture_event_mask, uint csr_capture_bypass_ts_reordering, uint csr_capture_stopontrig, uint csr_adc_iq_selective, uint csr_adc_sideband, uint csr_adc_chain_mask, uint csr_capture_pretrig, uint[] module_wsi_ctrl, uint[] module_rfcntl_ctrl, uint[] module_tpc_ctrl, uint[] module_cal_ctrl, uint[] module_impcorr_ctrl, uint[] module_mpi_ctrl, uint[] module_fft_ctrl, uint[] module_txtd_ctrl, uint[] module_pmi_ctrl, uint[] module_rxtd_ctrl, uint[] module_demfront_ctrl, uint[] module_pcss_ctrl, uint[] module_txfd_ctrl, uint[] module_robe_ctrl, uint[] module_phynoc_ctrl, out uint[] phydbg_mem_l32, out uint[] phydbg_mem_u32)
        {
            Phone m_Phone = Phone.PhoneInstance;

            byte[] ctrlName = new byte[32];
            
            m_Phone.FTM_WLAN_TLV2_CreateQ5((ushort)TLV2_CMD_Q5.WLAN_FTM_EVENT_CAPTURE_CMD);
            tlv2AddRspParamQ5("phyid", System.Convert.ToString(phyid));
            tlv2AddRspParamQ5("config_or_dump", System.Convert.ToString(config_or_dump));
            tlv2AddRspParamQ5("bank_number", System.Convert.ToString(bank_number));
            tlv2AddRspParamQ5("csr_phydbg_clockon", System.Convert.ToString(csr_phydbg_clockon));
            tlv2AddRspParamQ5("csr_tracer_capture", System.Convert.ToString(csr_tracer_capture));
            tlv2AddRspParamQ5("csr_capture_events_2banks", System.Convert.ToString(csr_capture_events_2banks));
            tlv2AddRspParamQ5("csr_capture_mode", System.Convert.ToString(csr_capture_mode));
            tlv2AddRspParamQ5("csr_ftpg_bank", System.Convert.ToString(csr_ftpg_bank));
            tlv2AddRspParamQ5("csr_playback_bank", System.Convert.ToString(csr_playback_bank));
            tlv2AddRspParamQ5("csr_capture_bank", System.Convert.ToString(csr_capture_bank));
            tlv2AddRspParamQ5("csr_capture_trig_cond", System.Convert.ToString(csr_capture_trig_cond));
            tlv2AddRspParamQ5("csr_capture_trig_mask_hi", System.Convert.ToString(csr_capture_trig_mask_hi));
            tlv2AddRspParamQ5("csr_capture_trig_pattern_hi", System.Convert.ToString(csr_capture_trig_pattern_hi));
            tlv2AddRspParamQ5("csr_capture_trig_mask_lo", System.Convert.ToString(csr_capture_trig_mask_lo));
            tlv2AddRspParamQ5("csr_capture_trig_pattern_lo", System.Convert.ToString(csr_capture_trig_pattern_lo));
            tlv2AddRspParamQ5("csr_capture_event_mask", System.Convert.ToString(csr_capture_event_mask));
            tlv2AddRspParamQ5("csr_capture_bypass_ts_reordering", System.Convert.ToString(csr_capture_bypass_ts_reordering));
            tlv2AddRspParamQ5("csr_capture_stopontrig", System.Convert.ToString(csr_capture_stopontrig));
            tlv2AddRspParamQ5("csr_adc_iq_selective", System.Convert.ToString(csr_adc_iq_selective));
            tlv2AddRspParamQ5("csr_adc_sideband", System.Convert.ToString(csr_adc_sideband));
            tlv2AddRspParamQ5("csr_adc_chain_mask", System.Convert.ToString(csr_adc_chain_mask));
            tlv2AddRspParamQ5("csr_capture_pretrig", System.Convert.ToString(csr_capture_pretrig));
            // 40 bytes is 10 uints of 4 bytes each. Buffer.BlockCopy copies the array's memory as
            // it is, so each uint goes out in host byte order, little-endian on x86 and x64, e.g.
            // 0x00000001 becomes bytes 01 00 00 00. A null array throws ArgumentNullException and
            // one with fewer than 10 elements throws ArgumentException, both before the command is
            // sent.
            byte[] module_wsi_ctrl_typeConvert = new byte[40];
            // Array keys are given as ASCII bytes straight to FTM_WLAN_TLV2_AddParamQ5, whereas
            // scalar keys go through tlv2AddRspParamQ5 as strings.
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_wsi_ctrl");
            Buffer.BlockCopy(module_wsi_ctrl, 0, module_wsi_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_wsi_ctrl_typeConvert);
            
            // The same 40-byte copy and add is repeated for each remaining module array, each
            // under its own key.
            byte[] module_rfcntl_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_rfcntl_ctrl");
            Buffer.BlockCopy(module_rfcntl_ctrl, 0, module_rfcntl_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_rfcntl_ctrl_typeConvert);
            
            byte[] module_tpc_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_tpc_ctrl");
            Buffer.BlockCopy(module_tpc_ctrl, 0, module_tpc_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_tpc_ctrl_typeConvert);
            
            byte[] module_cal_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_cal_ctrl");
            Buffer.BlockCopy(module_cal_ctrl, 0, module_cal_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_cal_ctrl_typeConvert);
            
            byte[] module_impcorr_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_impcorr_ctrl");
            Buffer.BlockCopy(module_impcorr_ctrl, 0, module_impcorr_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_impcorr_ctrl_typeConvert);
            
            byte[] module_mpi_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_mpi_ctrl");
            Buffer.BlockCopy(module_mpi_ctrl, 0, module_mpi_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_mpi_ctrl_typeConvert);
            
            byte[] module_fft_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_fft_ctrl");
            Buffer.BlockCopy(module_fft_ctrl, 0, module_fft_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_fft_ctrl_typeConvert);
            
            byte[] module_txtd_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_txtd_ctrl");
            Buffer.BlockCopy(module_txtd_ctrl, 0, module_txtd_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_txtd_ctrl_typeConvert);
            
            byte[] module_pmi_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_pmi_ctrl");
            Buffer.BlockCopy(module_pmi_ctrl, 0, module_pmi_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_pmi_ctrl_typeConvert);
            
            byte[] module_rxtd_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_rxtd_ctrl");
            Buffer.BlockCopy(module_rxtd_ctrl, 0, module_rxtd_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_rxtd_ctrl_typeConvert);
            
            byte[] module_demfront_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_demfront_ctrl");
            Buffer.BlockCopy(module_demfront_ctrl, 0, module_demfront_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_demfront_ctrl_typeConvert);
            
            byte[] module_pcss_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_pcss_ctrl");
            Buffer.BlockCopy(module_pcss_ctrl, 0, module_pcss_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_pcss_ctrl_typeConvert);
            
            byte[] module_txfd_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_txfd_ctrl");
            Buffer.BlockCopy(module_txfd_ctrl, 0, module_txfd_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_txfd_ctrl_typeConvert);
            
            byte[] module_robe_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_robe_ctrl");
            Buffer.BlockCopy(module_robe_ctrl, 0, module_robe_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_robe_ctrl_typeConvert);
            
            byte[] module_phynoc_ctrl_typeConvert = new byte[40];
            ctrlName = System.Text.Encoding.ASCII.GetBytes("module_phynoc_ctrl");
            Buffer.BlockCopy(module_phynoc_ctrl, 0, module_phynoc_ctrl_typeConvert, 0, 40);
            m_Phone.FTM_WLAN_TLV2_AddParamQ5(ctrlName, module_phynoc_ctrl_typeConvert);
            // All fifteen arrays are attached before this send; anything added after it would not
            // be part of this command.
            m_Phone.FTM_WLAN_TLV2_CompleteQ5();

            // 10240 uints times 4 bytes is 40960 bytes, the size of the byte buffer the reply is
            // read into and then copied out of.
            phydbg_mem_l32 = new uint[10240];
            byte[] phydbg_mem_l32_typeConvert = new byte[40960];
            Array.Clear(phydbg_mem_l32_typeConvert, 0, phydbg_mem_l32_typeConvert.Length);
            ctrlName = System.Text.Encoding.ASCII.GetBytes("phydbg_mem_l32");
            // The reply is written into the buffer passed in; bytes the reply does not fill stay
            // zero because the buffer starts cleared, so a short reply yields trailing zero
            // entries.
            m_Phone.FTM_WLAN_TLV2_GetRspParamQ5(ctrlName, phydbg_mem_l32_typeConvert);
            // The copy reinterprets each 4 bytes as one uint in host byte order, e.g. bytes 01 00
            // 00 00 become 1.
            Buffer.BlockCopy(phydbg_mem_l32_typeConvert, 0, phydbg_mem_l32, 0, 40960);


            // The upper array is read the same way under its own key; l32 and u32 come back as two
            // separate arrays and are not combined here.
            phydbg_mem_u32 = new uint[10240];
            byte[] phydbg_mem_u32_typeConvert = new byte[40960];
            Array.Clear(phydbg_mem_u32_typeConvert, 0, phydbg_mem_u32_typeConvert.Length);
            ctrlName = System.Text.Encoding.ASCII.GetBytes("phydbg_mem_u32");
            m_Phone.FTM_WLAN_TLV2_GetRspParamQ5(ctrlName, phydbg_mem_u32_typeConvert);
            Buffer.BlockCopy(phydbg_mem_u32_typeConvert, 0, phydbg_mem_u32, 0, 40960);

            // True is returned without any status check, since this command reads no status field
            // from the reply.
            return true;
        }
        /// <summary>
        /// Sends the fix-rx-gain command for one phy with gain, table, chain mask and the
        /// fix_or_release byte, and returns status.
        /// </summary>
        public override bool q5_fixRxGain(byte phyid, ushort gain, ushort table, byte chainmask, byte fix_or_release, out byte status)
        {
            Phone m_Phone = Phone.PhoneInstance;

            m_Phone.FTM_WLAN_TLV2_CreateQ5((ushort)TLV2_CMD_Q5.WLAN_FTM_FIXRXGAIN_CMD);
            tlv2AddRspParamQ5("phyid", System.Convert.ToString(phyid));
            // gain and table are ushort values, so each can carry 0 to 65535.
            tlv2AddRspParamQ5("gain", System.Convert.ToString(gain));
            tlv2AddRspParamQ5("table", System.Convert.ToString(table));
            tlv2AddRspParamQ5("chainmask", System.Convert.ToString(chainmask));
            tlv2AddRspParamQ5("fix_or_release", System.Convert.ToString(fix_or_release));
            m_Phone.FTM_WLAN_TLV2_CompleteQ5();

            status = System.Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }
        /// <summary>
        /// Sends the generic handler command with sixteen user parameters plus a full channel,
        /// bandwidth, chain mask, gain, power and FEM setup for one phy, then returns three user
        /// response values, status, miscflags and userrspparm4.
        /// </summary>
        public override bool q5_genericHdlr4(byte phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, int tempcomp, uint userparm9, uint userparm10, uint userparm11, uint userparm12, uint userparm13, ushort freq, ushort band_center_freq1, ushort band_center_freq2, byte bandcode, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte gainidx, sbyte dacgain, byte pacfg, sbyte pdetattn, byte clpcmode, byte glutupdate, byte plutupdate, byte femsetting, byte chanidx, byte dynprichan, byte rxfemsetting, byte phymode, byte chanidxext, byte userparm14, byte userparm15, byte userparm16, out uint userrspparm1, out uint userrspparm2, out int userrspparm3, out byte status, out byte miscflags, out byte userrspparm4)
        {
            Phone m_Phone = Phone.PhoneInstance;

            m_Phone.FTM_WLAN_TLV2_CreateQ5((ushort)TLV2_CMD_Q5.WLAN_FTM_GEN_HDLR_CMD);
            tlv2AddRspParamQ5("phyid", System.Convert.ToString(phyid));
            tlv2AddRspParamQ5("userparm1", System.Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", System.Convert.ToString(userparm2));
            tlv2AddRspParamQ5("userparm3", System.Convert.ToString(userparm3));
            tlv2AddRspParamQ5("userparm4", System.Convert.ToString(userparm4));
            tlv2AddRspParamQ5("userparm5", System.Convert.ToString(userparm5));
            tlv2AddRspParamQ5("userparm6", System.Convert.ToString(userparm6));
            tlv2AddRspParamQ5("userparm7", System.Convert.ToString(userparm7));
            tlv2AddRspParamQ5("userparm8", System.Convert.ToString(userparm8));
            // tempcomp is a signed int, so a negative value goes out with a minus sign, e.g. -3 as
            // "-3".
            tlv2AddRspParamQ5("tempcomp", System.Convert.ToString(tempcomp));
            tlv2AddRspParamQ5("userparm9", System.Convert.ToString(userparm9));
            tlv2AddRspParamQ5("userparm10", System.Convert.ToString(userparm10));
            tlv2AddRspParamQ5("userparm11", System.Convert.ToString(userparm11));
            tlv2AddRspParamQ5("userparm12", System.Convert.ToString(userparm12));
            tlv2AddRspParamQ5("userparm13", System.Convert.ToString(userparm13));
            tlv2AddRspParamQ5("freq", System.Convert.ToString(freq));
            tlv2AddRspParamQ5("band_center_freq1", System.Convert.ToString(band_center_freq1));
            tlv2AddRspParamQ5("band_center_freq2", System.Convert.ToString(band_center_freq2));
            tlv2AddRspParamQ5("bandcode", System.Convert.ToString(bandcode));
            tlv2AddRspParamQ5("bwcode", System.Convert.ToString(bwcode));
            tlv2AddRspParamQ5("adcosridx", System.Convert.ToString(adcosridx));
            tlv2AddRspParamQ5("dacosridx", System.Convert.ToString(dacosridx));
            tlv2AddRspParamQ5("txchmask", System.Convert.ToString(txchmask));
            tlv2AddRspParamQ5("rxchmask", System.Convert.ToString(rxchmask));
            tlv2AddRspParamQ5("concmode", System.Convert.ToString(concmode));
            tlv2AddRspParamQ5("gainidx", System.Convert.ToString(gainidx));
            // dacgain and pdetattn below are sbyte, limited to -128 through 127, and are the only
            // signed byte fields in this request.
            tlv2AddRspParamQ5("dacgain", System.Convert.ToString(dacgain));
            tlv2AddRspParamQ5("pacfg", System.Convert.ToString(pacfg));
            tlv2AddRspParamQ5("pdetattn", System.Convert.ToString(pdetattn));
            tlv2AddRspParamQ5("clpcmode", System.Convert.ToString(clpcmode));
            tlv2AddRspParamQ5("glutupdate", System.Convert.ToString(glutupdate));
            tlv2AddRspParamQ5("plutupdate", System.Convert.ToString(plutupdate));
            tlv2AddRspParamQ5("femsetting", System.Convert.ToString(femsetting));
            tlv2AddRspParamQ5("chanidx", System.Convert.ToString(chanidx));
            tlv2AddRspParamQ5("dynprichan", System.Convert.ToString(dynprichan));
            tlv2AddRspParamQ5("rxfemsetting", System.Convert.ToString(rxfemsetting));
            tlv2AddRspParamQ5("phymode", System.Convert.ToString(phymode));
            tlv2AddRspParamQ5("chanidxext", System.Convert.ToString(chanidxext));
            tlv2AddRspParamQ5("userparm14", System.Convert.ToString(userparm14));
            tlv2AddRspParamQ5("userparm15", System.Convert.ToString(userparm15));
            tlv2AddRspParamQ5("userparm16", System.Convert.ToString(userparm16));
            m_Phone.FTM_WLAN_TLV2_CompleteQ5();

            // userrspparm1 and userrspparm2 use ToUInt32, so a negative reply value throws
            // OverflowException, while userrspparm3 uses ToInt32 and accepts one.
            userrspparm1 = System.Convert.ToUInt32(tlv2GetRspParamQ5("userrspparm1"));
            userrspparm2 = System.Convert.ToUInt32(tlv2GetRspParamQ5("userrspparm2"));
            userrspparm3 = System.Convert.ToInt32(tlv2GetRspParamQ5("userrspparm3"));
            status = System.Convert.ToByte(tlv2GetRspParamQ5("status"));
            miscflags = System.Convert.ToByte(tlv2GetRspParamQ5("miscflags"));
            userrspparm4 = System.Convert.ToByte(tlv2GetRspParamQ5("userrspparm4"));
            return true;
        }
        /// <summary>
        /// Sends the init-chan-memo command for one phy, with phyid as the only parameter and
        /// status as the only value read.
        /// </summary>
        public override bool q5_initChanMemo(byte phyid, out byte status)
        {
            Phone m_Phone = Phone.PhoneInstance;

            m_Phone.FTM_WLAN_TLV2_CreateQ5((ushort)TLV2_CMD_Q5.WLAN_FTM_INIT_CHAN_MEMO);
            tlv2AddRspParamQ5("phyid", System.Convert.ToString(phyid));
            m_Phone.FTM_WLAN_TLV2_CompleteQ5();

            status = System.Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }
        /// <summary>
        /// Uses the same request fields as q5_setCfgParm and q5_clrCfgParm but with the query
        /// command code; besides status, miscflags, userrspparm4 and cfgset it also reads back val.
        /// </summary>
        public override bool q5_queryCfgParm(byte phyid, uint parmid, uint val, byte userparm14 , byte userparm15 , byte userparm16 , out byte status, out byte miscflags, out byte userrspparm4, out uint cfgset, out uint valRet)
        {
            Phone m_Phone = Phone.PhoneInstance;

            m_Phone.FTM_WLAN_TLV2_CreateQ5((ushort)TLV2_CMD_Q5.WLAN_FTM_QUERY_CFG_PARM_CMD);
            tlv2AddRspParamQ5("phyid", System.Convert.ToString(phyid));
            tlv2AddRspParamQ5("parmid", System.Convert.ToString(parmid));
            tlv2AddRspParamQ5("val", System.Convert.ToString(val));
            tlv2AddRspParamQ5("userparm14", System.Convert.ToString(userparm14));
            tlv2AddRspParamQ5("userparm15", System.Convert.ToString(userparm15));
            tlv2AddRspParamQ5("userparm16", System.Convert.ToString(userparm16));
            m_Phone.FTM_WLAN_TLV2_CompleteQ5();

            status = System.Convert.ToByte(tlv2GetRspParamQ5("status"));
            miscflags = System.Convert.ToByte(tlv2GetRspParamQ5("miscflags"));
            userrspparm4 = System.Convert.ToByte(tlv2GetRspParamQ5("userrspparm4"));
            cfgset = System.Convert.ToUInt32(tlv2GetRspParamQ5("cfgset"));
            // The reply's val shares its key with the request's val and is returned as valRet, so
            // the caller reads the device's value there while the input val is left as passed.
            valRet = System.Convert.ToUInt32(tlv2GetRspParamQ5("val"));
            return true;
        }
        /// <summary>
        /// Sends the set-config-parameter command for one parameter id and value on one phy; unlike
        /// the clear and query variants it reads no cfgset from the reply.
        /// </summary>
        public override bool q5_setCfgParm(byte phyid, uint parmid, uint val, byte userparm14 , byte userparm15 , byte userparm16 , out byte status, out byte miscflags, out byte userrspparm4)
        {
            Phone m_Phone = Phone.PhoneInstance;

            m_Phone.FTM_WLAN_TLV2_CreateQ5((ushort)TLV2_CMD_Q5.WLAN_FTM_SET_CFG_PARM_CMD);
            tlv2AddRspParamQ5("phyid", System.Convert.ToString(phyid));
            tlv2AddRspParamQ5("parmid", System.Convert.ToString(parmid));
            tlv2AddRspParamQ5("val", System.Convert.ToString(val));
            tlv2AddRspParamQ5("userparm14", System.Convert.ToString(userparm14));
            tlv2AddRspParamQ5("userparm15", System.Convert.ToString(userparm15));
            tlv2AddRspParamQ5("userparm16", System.Convert.ToString(userparm16));
            m_Phone.FTM_WLAN_TLV2_CompleteQ5();

            status = System.Convert.ToByte(tlv2GetRspParamQ5("status"));
            miscflags = System.Convert.ToByte(tlv2GetRspParamQ5("miscflags"));
            userrspparm4 = System.Convert.ToByte(tlv2GetRspParamQ5("userrspparm4"));
            return true;
        }
        /// <summary>
        /// Sends the TLV capture control command with a command id and four control words, then
        /// reads all five back under the same keys into the Ret outs. No status field is read, so
        /// the echoed words are the only reply data the caller gets.
        /// </summary>
        public override bool q5_tlvCapture(byte phyid, uint tlvcapturectrl_cmdid, uint tlvcapturectrl_01, uint tlvcapturectrl_02, uint tlvcapturectrl_03, uint tlvcapturectrl_04, out uint tlvcapturectrl_cmdidRet, out uint tlvcapturectrl_01Ret, out uint tlvcapturectrl_02Ret, out uint tlvcapturectrl_03Ret, out uint tlvcapturectrl_04Ret)
        {
            Phone m_Phone = Phone.PhoneInstance;

            m_Phone.FTM_WLAN_TLV2_CreateQ5((ushort)TLV2_CMD_Q5.WLAN_FTM_TLV_CAPTURE);
            tlv2AddRspParamQ5("phyid", System.Convert.ToString(phyid));
            tlv2AddRspParamQ5("tlvcapturectrl_cmdid", System.Convert.ToString(tlvcapturectrl_cmdid));
            tlv2AddRspParamQ5("tlvcapturectrl_01", System.Convert.ToString(tlvcapturectrl_01));
            tlv2AddRspParamQ5("tlvcapturectrl_02", System.Convert.ToString(tlvcapturectrl_02));
            tlv2AddRspParamQ5("tlvcapturectrl_03", System.Convert.ToString(tlvcapturectrl_03));
            tlv2AddRspParamQ5("tlvcapturectrl_04", System.Convert.ToString(tlvcapturectrl_04));
            m_Phone.FTM_WLAN_TLV2_CompleteQ5();

            // Each echoed word is read with ToUInt32, so a negative reply value throws
            // OverflowException.
            tlvcapturectrl_cmdidRet = System.Convert.ToUInt32(tlv2GetRspParamQ5("tlvcapturectrl_cmdid"));
            tlvcapturectrl_01Ret = System.Convert.ToUInt32(tlv2GetRspParamQ5("tlvcapturectrl_01"));
            tlvcapturectrl_02Ret = System.Convert.ToUInt32(tlv2GetRspParamQ5("tlvcapturectrl_02"));
            tlvcapturectrl_03Ret = System.Convert.ToUInt32(tlv2GetRspParamQ5("tlvcapturectrl_03"));
            tlvcapturectrl_04Ret = System.Convert.ToUInt32(tlv2GetRspParamQ5("tlvcapturectrl_04"));
            return true;
        }
        /// <summary>
        /// Sends the ADC OSR programming command for one phy with band code, frequency, bandwidth
        /// code, OSR index and concurrency mode, and returns status.
        /// </summary>
        public override bool q5_progAdcOsr(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte concmode, out byte status)
        {
            Phone m_Phone = Phone.PhoneInstance;

            m_Phone.FTM_WLAN_TLV2_CreateQ5((ushort)TLV2_CMD_Q5.WLAN_FTM_PROGADCOSR);
            tlv2AddRspParamQ5("phyid", System.Convert.ToString(phyid));
            tlv2AddRspParamQ5("bandcode", System.Convert.ToString(bandcode));
            // freq is a ushort, so it holds 0 to 65535, and it goes out as decimal text like the
            // byte fields around it.
            tlv2AddRspParamQ5("freq", System.Convert.ToString(freq));
            tlv2AddRspParamQ5("bwcode", System.Convert.ToString(bwcode));
            tlv2AddRspParamQ5("adcosridx", System.Convert.ToString(adcosridx));
            tlv2AddRspParamQ5("concmode", System.Convert.ToString(concmode));
            m_Phone.FTM_WLAN_TLV2_CompleteQ5();

            status = System.Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }
        /// <summary>
        /// Sends the test-setup configuration with client, server2fw, MAC and hardware-access
        /// config words plus two user parameters, and returns status. Unlike the other commands
        /// here it sends no phyid.
        /// </summary>
        public override bool q5_cfgTestSetup(uint clientcfg, uint server2fwcfg, uint maccfg, uint hwaccesscfg, uint userparm1, uint userparm2, out byte status)
        {
            Phone m_Phone = Phone.PhoneInstance;

            m_Phone.FTM_WLAN_TLV2_CreateQ5((ushort)TLV2_CMD_Q5.WLAN_FTM_CFG_TESTSETUP);
            tlv2AddRspParamQ5("clientcfg", System.Convert.ToString(clientcfg));
            tlv2AddRspParamQ5("server2fwcfg", System.Convert.ToString(server2fwcfg));
            tlv2AddRspParamQ5("maccfg", System.Convert.ToString(maccfg));
            tlv2AddRspParamQ5("hwaccesscfg", System.Convert.ToString(hwaccesscfg));
            tlv2AddRspParamQ5("userparm1", System.Convert.ToString(userparm1));
            tlv2AddRspParamQ5("userparm2", System.Convert.ToString(userparm2));
            m_Phone.FTM_WLAN_TLV2_CompleteQ5();

            // Status is the only reply value read; as elsewhere a value above 255 throws rather
            // than being clipped.
            status = System.Convert.ToByte(tlv2GetRspParamQ5("status"));
            return true;
        }
    }
}
