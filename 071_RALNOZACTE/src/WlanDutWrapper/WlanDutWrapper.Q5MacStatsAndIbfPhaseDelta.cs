/*
 * Forwards MAC coex, MAC task-control, FTPG PHY test and MAC RX statistics requests to the dut
 * object, each time zero-filling out values first, passing arguments straight through and turning
 * an exception into a logged false. Private helpers parse an ADC capture text file into four
 * 256-sample I/Q channel arrays. Other private helpers estimate the phase of each chain against
 * chain 0 from complex samples, in degrees within [0, 360). None of these helpers touch shared
 * state. One test method writes one of two fixed values through dutReg, to a register picked by
 * PHY.
 */
using System;
using System.Numerics;
using System.IO;

// Windev - common files
using RALNOZA.CTE.WlanDutControl;
using static QC.QMSLPhone.Phone;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;


namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {
        //MAC
        #region MAC COMMANDS

        public bool Q5_MacCoex(
            uint coextestid,
            uint macidmask,
            uint gpm_pkt_cnt,
            uint coexmode,
            byte coexenable,
            byte mci_dis,
            byte use_2x2_mode,
            byte wlan_weight_group,
            byte force_wait_ba,
            byte conc_tx,
            byte bt_shared_ant_mask,
            byte wl_tx_pri_allows_bt_tx_shared_ant,
            byte wl_tx_pri_allows_bt_rx_shared_ant,
            byte bt_tx_pri_allows_wl_tx_shared_ant,
            byte bt_rx_pri_allows_wl_tx_unshared_ant,
            byte cca_thresh_en_bt,
            byte cca_thresh_en_lte,
            byte inputmsgtype,
            ushort nlen,
            uint[] inputmsgbody,
            uint gpm_wait_timeout,
            uint disable_timestamp,
            uint coex_param1_pmh,
            uint coex_param1_lcmh,
            uint coex_param1_lmh,
            uint x_header,
            uint x_body,
            byte[] pta_mode,
            byte[] pta_en,
            byte low_pri_slice_enable,
            byte hi_pri_slice_enable,
            out uint result
            )
        {
            // The method returns the dut call's own success flag, so a false from the device and a
            // caught exception look the same to the caller. Only the exception path writes a log
            // line.
            bool fSuccess = false;
            // result is set before the try because the catch block returns, and C# requires every
            // out parameter to be assigned on all return paths. On the exception path the caller
            // therefore reads 0.
            result = 0;
            try
            {
                // Every argument, arrays included, is handed over unchanged and in the same order.
                // Nothing here checks ranges, array lengths or nulls before the call.
                fSuccess = dut.q5_macCoex(
            coextestid,
            macidmask,
            gpm_pkt_cnt,
            coexmode,
            coexenable,
            mci_dis,
            use_2x2_mode,
            wlan_weight_group,
            force_wait_ba,
            conc_tx,
            bt_shared_ant_mask,
            wl_tx_pri_allows_bt_tx_shared_ant,
            wl_tx_pri_allows_bt_rx_shared_ant,
            bt_tx_pri_allows_wl_tx_shared_ant,
            bt_rx_pri_allows_wl_tx_unshared_ant,
            cca_thresh_en_bt,
            cca_thresh_en_lte,
            inputmsgtype,
            nlen,
            inputmsgbody,
            gpm_wait_timeout,
            disable_timestamp,
            coex_param1_pmh,
            coex_param1_lcmh,
            coex_param1_lmh,
            x_header,
            x_body,
            pta_mode,
            pta_en,
            low_pri_slice_enable,
            hi_pri_slice_enable,
            out result
            );
                return fSuccess;
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, not the stack trace. The method-name prefix tells
                // which wrapper failed.
                QTALogMgr.Error("Q5_MacCoex() failed: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Passes the four task-control bytes unchanged to q5_macTskCtrl. It uses the same
        /// zero-result and exception-to-false handling as Q5_MacCoex.
        /// </summary>
        public bool Q5_MacTskCtrl(
              byte startval,
              byte stopval,
              byte quitval,
              byte exitval, out uint result)
        {
            bool fSuccess = false;
            result = 0;
            try
            {
                fSuccess = dut.q5_macTskCtrl(
              startval,
              stopval,
              quitval,
              exitval, out result);
                return fSuccess;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_MacTskCtrl() failed: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Passes the FTPG test configuration to q5_macPhyFtpg. The only conversion is the PHY
        /// identifier, which is cast to byte, so the enum's numeric value must fit in 0..255 to
        /// arrive unchanged.
        /// </summary>
        public bool Q5_MacPhyFtpg(WLAN_UniversalPhyID phyid,
uint requestid,
uint sequencen,
uint phytimerinterval,
uint ftpgtestid,
uint ftpgtesttime,
uint npackets,
uint macidmask,
uint startdelay,
uint ftpgctrl0,
uint ftpgctrl1,
uint testid,
uint ftpgseqnum,
uint mcs,
uint nss,
uint crccountm,
uint tpcparamsi,
uint txpwrshared,
uint txpwrunshared,
uint schemecodeidxpri80,
uint dummyruidxpri80,
uint schemecodeidxsec80,
uint dummyruidxsec80,
uint[] ftpggentlvparamidx,
uint[] ftpggentlvparamval,
uint drmgainctrl,
uint dcmgainctrl,
uint phycalmask,
ushort mpdulen,
ushort ftpgcount,
ushort loglvlmask,
ushort freq,
ushort bandcenterfreqphya,
ushort bandcenterfreqphyb,
ushort trig2txdelay,
byte coldboot,
byte pdmemdump,
byte eneventlog,
byte setphybw,
byte issbsmode,
byte targetuser,
byte pkttype,
byte pktsubtype,
byte numusers,
byte dcm2,
byte hesigbminmcs,
byte bwcode,
byte ldpc,
byte stbc,
byte gi,
byte ampdubit,
byte rxchmask,
byte paprdchmask,
byte dpd_en,
byte payloadword0,
byte payloadword1,
byte ftpgdatatype,
byte pktbwcode,
byte txchmask,
byte pkterrtype,
byte pkterrval,
byte dynprichn,
byte afactor,
byte enable,
byte rand,
byte seed,
byte payloadsel,
byte cbstate,
byte rate,
byte ratebw,
byte ibfcal_en,
byte wifi_standard,
byte[] chainmasks,
byte heuplinkuserrustartidx,
byte heuplinkuserrusize,
byte usecenterru,
byte forcedmode,
byte forceddacgainval,
byte forcedtxgainidxval,
byte forcedtargetpwrval_dbm4,
byte phydbgmode,
byte phymode,
byte bandcode,
byte txppm,
byte puncpattern,
out uint result)
        {
            bool fSuccess = false;
            result = 0;
            try
            {
                // Apart from the byte cast on phyid, every parameter passes through as received,
                // including ftpggentlvparamidx, ftpggentlvparamval and chainmasks. Their lengths
                // are not compared here.
                fSuccess = dut.q5_macPhyFtpg((byte)phyid,
requestid,
sequencen,
phytimerinterval,
ftpgtestid,
ftpgtesttime,
npackets,
macidmask,
startdelay,
ftpgctrl0,
ftpgctrl1,
testid,
ftpgseqnum,
mcs,
nss,
crccountm,
tpcparamsi,
txpwrshared,
txpwrunshared,
schemecodeidxpri80,
dummyruidxpri80,
schemecodeidxsec80,
dummyruidxsec80,
ftpggentlvparamidx,
ftpggentlvparamval,
drmgainctrl,
dcmgainctrl,
phycalmask,
mpdulen,
ftpgcount,
loglvlmask,
freq,
bandcenterfreqphya,
bandcenterfreqphyb,
trig2txdelay,
coldboot,
pdmemdump,
eneventlog,
setphybw,
issbsmode,
targetuser,
pkttype,
pktsubtype,
numusers,
dcm2,
hesigbminmcs,
bwcode,
ldpc,
stbc,
gi,
ampdubit,
rxchmask,
paprdchmask,
dpd_en,
payloadword0,
payloadword1,
ftpgdatatype,
pktbwcode,
txchmask,
pkterrtype,
pkterrval,
dynprichn,
afactor,
enable,
rand,
seed,
payloadsel,
cbstate,
rate,
ratebw,
ibfcal_en,
wifi_standard,
chainmasks,
heuplinkuserrustartidx,
heuplinkuserrusize,
usecenterru,
forcedmode,
forceddacgainval,
forcedtxgainidxval,
forcedtargetpwrval_dbm4,
phydbgmode,
phymode,
bandcode,
txppm,
puncpattern,
out result);
                return fSuccess;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_MacPhyFtpg() failed: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Reads receive statistics for one nodeid/macid pair. Scalar counters, per-user arrays and
        /// counter arrays come back through out parameters. The PHY identifier is cast to byte, as
        /// in the FTPG wrapper.
        /// </summary>
        public bool Q5_MacRxStats(WLAN_UniversalPhyID phyid,
byte nodeid,
byte macid,
out uint data_msdus_cnt,
out uint data_mpdus_cnt,
out uint uplink_data_msdus_cnt,
out uint[] uplink_data_msdus_user_cnt,
out uint uplink_qos_null_data_mpdus_cnt,
out uint[] uplink_qos_null_data_mpdus_user_cnt,
out uint uplink_mgmt_mpdus_cnt,
out uint[] uplink_mgmt_mpdus_assoc_req_user_cnt,
out uint non_data_msdus_cnt,
out uint non_data_mpdus_cnt,
out uint rx_ovfl_errs,
out uint tkip_mic_errs,
out uint decrypt_errs,
out uint fcs_errs,
out uint mpdu_errs,
out uint[] preamble_type_stats,
out uint rssicombppdu,
out uint rssicomb,
out uint rssicombreset,
out uint mpdu_cnt,
out uint ampdu_cnt,
out uint filter_in_cnt,
out uint filter_out_cnt,
out uint overflow_cnt,
out uint fcs_fail_cnt,
out uint beacon_pkt_cnt,
out uint ofdm_pkt_cnt,
out uint cck_pkt_cnt,
out uint sample_cnt,
out uint cbf_received,
out uint checksum_fail_cnt,
out ushort msdu_length_rxstats,
out byte status,
out byte ast_index_not_found,
out byte ast_index_timeout,
out byte nsts_rxstats,
out byte stbc_rxstats,
out byte encrypted_rxstats,
out byte ldpc_rxstats,
out byte txbf_vht_rxstats,
out byte txbf_he_rxstats,
out byte control_packet,
out uint[] mcs_rxstats,
out uint[] encrypt_type_rxstats,
out uint[] key_id_rxstats,
out uint[] tid_rxstats,
out uint[] bw_rxstats,
out uint[] trigger_type,
out uint[] pream_rxstats,
out uint[] sgi_rxstats,
out uint[] nss_rxstats,
out byte classify_match
)
        {
            bool fSuccess = false;
            //Output
            data_msdus_cnt = 0;
            // Every out value is zeroed and every array allocated before the device call, so the
            // catch path can return with all out parameters assigned. On success, the out writes
            // of q5_macRxStats replace these values, so the final array lengths are whatever that
            // call assigns.
            data_mpdus_cnt = 0;
            uplink_data_msdus_cnt = 0;
            uplink_data_msdus_user_cnt = new uint[4]; //max_mu_users = 4;
            uplink_qos_null_data_mpdus_cnt = 0;
            uplink_qos_null_data_mpdus_user_cnt = new uint[4]; //max_mu_users = 4;
            uplink_mgmt_mpdus_cnt = 0;
            uplink_mgmt_mpdus_assoc_req_user_cnt = new uint[4]; //max_mu_users = 4;
            non_data_msdus_cnt = 0;
            non_data_mpdus_cnt = 0;
            rx_ovfl_errs = 0;
            tkip_mic_errs = 0;
            decrypt_errs = 0;
            fcs_errs = 0;
            mpdu_errs = 0;
            preamble_type_stats = new uint[4]; //max_rssi_chains = 4;
            rssicombppdu = 0;
            rssicomb = 0;
            rssicombreset = 0;
            mpdu_cnt = 0;
            ampdu_cnt = 0;
            filter_in_cnt = 0;
            filter_out_cnt = 0;
            overflow_cnt = 0;
            fcs_fail_cnt = 0;
            beacon_pkt_cnt = 0;
            ofdm_pkt_cnt = 0;
            cck_pkt_cnt = 0;
            sample_cnt = 0;
            cbf_received = 0;
            checksum_fail_cnt = 0;
            msdu_length_rxstats = 0;
            status = 0;
            ast_index_not_found = 0;
            ast_index_timeout = 0;
            nsts_rxstats = 0;
            stbc_rxstats = 0;
            encrypted_rxstats = 0;
            ldpc_rxstats = 0;
            txbf_vht_rxstats = 0;
            txbf_he_rxstats = 0;
            control_packet = 0;
            mcs_rxstats = new uint[16]; //pSQ_MAX_LEGACY_MCS
            encrypt_type_rxstats = new uint[12]; //sizeof(WMI_PHY_MAC_RXSTATS_EVENT_HDR)-4)/4;
            key_id_rxstats = new uint[4];
            tid_rxstats = new uint[16]; //max_tid_num = 16
            bw_rxstats = new uint[4]; //max_bw_num = 4
            trigger_type = new uint[10]; //max_ltf_num = 10
            pream_rxstats = new uint[6]; //max_preform_num = 6
            sgi_rxstats = new uint[10]; //max_sgi_num = 10
            nss_rxstats = new uint[10]; //max_nss_num = 10
            classify_match = 0;
            try
            {
                // Out arguments alias the caller's own variables, so each value the device layer
                // writes lands directly in the caller's output.
                fSuccess = dut.q5_macRxStats(
(byte)phyid,
nodeid,
macid,
out data_msdus_cnt,
out data_mpdus_cnt,
out uplink_data_msdus_cnt,
out uplink_data_msdus_user_cnt,
out uplink_qos_null_data_mpdus_cnt,
out uplink_qos_null_data_mpdus_user_cnt,
out uplink_mgmt_mpdus_cnt,
out uplink_mgmt_mpdus_assoc_req_user_cnt,
out non_data_msdus_cnt,
out non_data_mpdus_cnt,
out rx_ovfl_errs,
out tkip_mic_errs,
out decrypt_errs,
out fcs_errs,
out mpdu_errs,
out preamble_type_stats,
out rssicombppdu,
out rssicomb,
out rssicombreset,
out mpdu_cnt,
out ampdu_cnt,
out filter_in_cnt,
out filter_out_cnt,
out overflow_cnt,
out fcs_fail_cnt,
out beacon_pkt_cnt,
out ofdm_pkt_cnt,
out cck_pkt_cnt,
out sample_cnt,
out cbf_received,
out checksum_fail_cnt,
out msdu_length_rxstats,
out status,
out ast_index_not_found,
out ast_index_timeout,
out nsts_rxstats,
out stbc_rxstats,
out encrypted_rxstats,
out ldpc_rxstats,
out txbf_vht_rxstats,
out txbf_he_rxstats,
out control_packet,
out mcs_rxstats,
out encrypt_type_rxstats,
out key_id_rxstats,
out tid_rxstats,
out bw_rxstats,
out trigger_type,
out pream_rxstats,
out sgi_rxstats,
out nss_rxstats,
out classify_match);

                return fSuccess;
            }
            catch (Exception ex)
            {
                // An exception here yields false with the message logged. Outputs that were not
                // written by the call keep the zeros and arrays set up above.
                QTALogMgr.Error("Q5_MacRxStats() failed: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Parses one sample per line as "real imaginary" into four channels: the first 256 lines
        /// fill channel 0, the next 256 channel 1, then channel 2, then channel 3. The return value
        /// counts every line read, including lines after the 1024th, which are parsed and then
        /// dropped.
        /// </summary>
        private int ReadAdcCaptureFile(string fName, out int[] I_CH0, out int[] Q_CH0, out int[] I_CH1, out int[] Q_CH1, out int[] I_CH2, out int[] Q_CH2, out int[] I_CH3, out int[] Q_CH3)
        {
            // Each array holds exactly 256 zero-initialised entries. A file shorter than 1024
            // lines leaves the unfilled tail, and any later channels, at 0; comparing the returned
            // count with 1024 shows this.
            I_CH0 = new int[256];
            Q_CH0 = new int[256];
            I_CH1 = new int[256];
            Q_CH1 = new int[256];
            I_CH2 = new int[256];
            Q_CH2 = new int[256];
            I_CH3 = new int[256];
            Q_CH3 = new int[256];

            int cnt = 0;

            // A missing or unreadable file makes File.OpenText throw. Nothing in this method
            // catches it, so the exception reaches the caller.
            using (TextReader tr = File.OpenText(fName))
            {
                string line;
                while ((line = tr.ReadLine()) != null)
                {
                    // Splitting on a single space requires the first two fields to be the real and
                    // imaginary parts. A line with leading or doubled spaces produces an empty
                    // field, which Double.Parse rejects with an exception. A line with one field
                    // throws on entries[1].
                    var entries = line.Split(' ');
                    double real = Double.Parse((entries[0]));
                    double imaginary = Double.Parse((entries[1]));
                    // cnt picks the channel by range and the index by subtracting that range's
                    // start. For example, cnt 300 lands in index 44 of channel 1, and cnt 1023 in
                    // index 255 of channel 3.
                    if (cnt < 256)
                    {
                        // The cast to int truncates toward zero, so 12.9 is stored as 12 and -12.9
                        // as -12.
                        I_CH0[cnt] = (int)real;
                        Q_CH0[cnt] = (int)imaginary;
                    }
                    else if (cnt < 512)
                    {
                        I_CH1[cnt - 256] = (int)real;
                        Q_CH1[cnt - 256] = (int)imaginary;

                    }
                    else if (cnt < 768)
                    {
                        I_CH2[cnt - 512] = (int)real;
                        Q_CH2[cnt - 512] = (int)imaginary;

                    }
                    else if (cnt < 1024)
                    {
                        I_CH3[cnt - 768] = (int)real;
                        Q_CH3[cnt - 768] = (int)imaginary;

                    }
                    // cnt advances for every line. Lines past the 1024th fall through all four
                    // branches, so they are counted but not stored.
                    cnt++;
                }
                tr.Close();
            }
            return cnt;
        }
        /// <summary>
        /// Estimates the phase of chains 1 to 3 against chain 0. Each chain's mean is removed, each
        /// chain is correlated with the conjugate of chain 0, and each sum's angle is converted to
        /// degrees in [0, 360). x1 to x3 need at least x0.Length samples; extra samples are ignored
        /// and a shorter array throws. pd[0] is the angle of a sum of squared magnitudes with zero
        /// imaginary part, so it is 0 for finite input.
        /// </summary>
        private bool IbfCalcPhaseDelta(Complex[] x0, Complex[] x1, Complex[] x2, Complex[] x3, out double[] pd)
        {
            pd = new double[4];

            Complex x0_avg = new Complex(0, 0);
            Complex x1_avg = new Complex(0, 0);
            Complex x2_avg = new Complex(0, 0);
            Complex x3_avg = new Complex(0, 0);
            // x0.Length is the sample count for every chain, so the loop bounds and the later
            // divisions all follow chain 0.
            for (int i = 0; i < x0.Length; i++)
            {
                x0_avg += x0[i];
                x1_avg += x1[i];
                x2_avg += x2[i];
                x3_avg += x3[i];
            }
            // With an empty x0 these averages are not finite. The later loops then never run, so
            // all sums stay 0, Atan2(0, 0) gives 0 and every output is 0.
            x0_avg = x0_avg / (Complex)x0.Length;
            x1_avg = x1_avg / (Complex)x0.Length;
            x2_avg = x2_avg / (Complex)x0.Length;
            x3_avg = x3_avg / (Complex)x0.Length;

            Complex[] x0_diff = new Complex[x0.Length];
            Complex[] x1_diff = new Complex[x0.Length];
            Complex[] x2_diff = new Complex[x0.Length];
            Complex[] x3_diff = new Complex[x0.Length];

            for (int i = 0; i < x0.Length; i++)
            {
                // Subtracting the mean removes any constant offset of a chain from the
                // correlation. Two constant chains therefore become all zeros, which makes their
                // sums 0 and their angle 0.
                x0_diff[i] = x0[i] - x0_avg;
                x1_diff[i] = x1[i] - x1_avg;
                x2_diff[i] = x2[i] - x2_avg;
                x3_diff[i] = x3[i] - x3_avg;
            }

            Complex x0x0 = (Complex)0;
            Complex x1x0 = (Complex)0;
            Complex x2x0 = (Complex)0;
            Complex x3x0 = (Complex)0;
            for (int i = 0; i < x0.Length; i++)
            {
                // Multiplying by chain 0's conjugate makes each term's angle equal chain k's phase
                // minus chain 0's, weighted by both magnitudes. For example, if x1 is x0 times j
                // (a 90° turn), every term is j·|d0|², x1x0 is purely positive imaginary and pd[1]
                // becomes 90.
                x0x0 += x0_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x1x0 += x1_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x2x0 += x2_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x3x0 += x3_diff[i] * (Complex.Conjugate(x0_diff[i]));
            }

            // Atan2 returns radians in [-π, π], so multiplying by 180/π gives degrees in [-180,
            // 180].
            pd[0] = Math.Atan2(x0x0.Imaginary, x0x0.Real) * (180 / Math.PI);
            pd[1] = Math.Atan2(x1x0.Imaginary, x1x0.Real) * (180 / Math.PI);
            pd[2] = Math.Atan2(x2x0.Imaginary, x2x0.Real) * (180 / Math.PI);
            pd[3] = Math.Atan2(x3x0.Imaginary, x3x0.Real) * (180 / Math.PI);

            // Only strictly negative angles are shifted by 360, which keeps results in [0, 360).
            // For example, -90 becomes 270, while 0 and 180 stay unchanged.
            pd[0] = pd[0] < 0 ? (360 + pd[0]) : pd[0];
            pd[1] = pd[1] < 0 ? (360 + pd[1]) : pd[1];
            pd[2] = pd[2] < 0 ? (360 + pd[2]) : pd[2];
            pd[3] = pd[3] < 0 ? (360 + pd[3]) : pd[3];
            // Always returns true. The only failure is an exception, for example from an input
            // array shorter than x0.
            return true;
        }
        /// <summary>
        /// Follows IbfCalcPhaseDelta step by step for eight chains, all measured against x0. x1 to
        /// x7 each need at least x0.Length samples. pd has eight entries in [0, 360), with pd[0]
        /// equal to 0 for finite input.
        /// </summary>
        private bool IbfCalcPhaseDelta8(Complex[] x0, Complex[] x1, Complex[] x2, Complex[] x3, Complex[] x4, Complex[] x5, Complex[] x6, Complex[] x7, out double[] pd)
        {
            pd = new double[8];

            Complex x0_avg = new Complex(0, 0);
            Complex x1_avg = new Complex(0, 0);
            Complex x2_avg = new Complex(0, 0);
            Complex x3_avg = new Complex(0, 0);
            Complex x4_avg = new Complex(0, 0);
            Complex x5_avg = new Complex(0, 0);
            Complex x6_avg = new Complex(0, 0);
            Complex x7_avg = new Complex(0, 0);
            for (int i = 0; i < x0.Length; i++)
            {
                x0_avg += x0[i];
                x1_avg += x1[i];
                x2_avg += x2[i];
                x3_avg += x3[i];
                x4_avg += x4[i];
                x5_avg += x5[i];
                x6_avg += x6[i];
                x7_avg += x7[i];
            }
            x0_avg = x0_avg / (Complex)x0.Length;
            x1_avg = x1_avg / (Complex)x0.Length;
            x2_avg = x2_avg / (Complex)x0.Length;
            x3_avg = x3_avg / (Complex)x0.Length;
            x4_avg = x4_avg / (Complex)x0.Length;
            x5_avg = x5_avg / (Complex)x0.Length;
            x6_avg = x6_avg / (Complex)x0.Length;
            x7_avg = x7_avg / (Complex)x0.Length;

            Complex[] x0_diff = new Complex[x0.Length];
            Complex[] x1_diff = new Complex[x0.Length];
            Complex[] x2_diff = new Complex[x0.Length];
            Complex[] x3_diff = new Complex[x0.Length];
            Complex[] x4_diff = new Complex[x0.Length];
            Complex[] x5_diff = new Complex[x0.Length];
            Complex[] x6_diff = new Complex[x0.Length];
            Complex[] x7_diff = new Complex[x0.Length];

            for (int i = 0; i < x0.Length; i++)
            {
                x0_diff[i] = x0[i] - x0_avg;
                x1_diff[i] = x1[i] - x1_avg;
                x2_diff[i] = x2[i] - x2_avg;
                x3_diff[i] = x3[i] - x3_avg;
                x4_diff[i] = x4[i] - x4_avg;
                x5_diff[i] = x5[i] - x5_avg;
                x6_diff[i] = x6[i] - x6_avg;
                x7_diff[i] = x7[i] - x7_avg;
            }

            Complex x0x0 = (Complex)0;
            Complex x1x0 = (Complex)0;
            Complex x2x0 = (Complex)0;
            Complex x3x0 = (Complex)0;
            Complex x4x0 = (Complex)0;
            Complex x5x0 = (Complex)0;
            Complex x6x0 = (Complex)0;
            Complex x7x0 = (Complex)0;
            // Chain 0 is the reference for all seven other sums. Changing which array is passed
            // first therefore changes every output angle.
            for (int i = 0; i < x0.Length; i++)
            {
                x0x0 += x0_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x1x0 += x1_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x2x0 += x2_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x3x0 += x3_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x4x0 += x4_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x5x0 += x5_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x6x0 += x6_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x7x0 += x7_diff[i] * (Complex.Conjugate(x0_diff[i]));
            }
            pd[0] = Math.Atan2(x0x0.Imaginary, x0x0.Real) * (180 / Math.PI);
            pd[1] = Math.Atan2(x1x0.Imaginary, x1x0.Real) * (180 / Math.PI);
            pd[2] = Math.Atan2(x2x0.Imaginary, x2x0.Real) * (180 / Math.PI);
            pd[3] = Math.Atan2(x3x0.Imaginary, x3x0.Real) * (180 / Math.PI);
            pd[4] = Math.Atan2(x4x0.Imaginary, x4x0.Real) * (180 / Math.PI);
            pd[5] = Math.Atan2(x5x0.Imaginary, x5x0.Real) * (180 / Math.PI);
            pd[6] = Math.Atan2(x6x0.Imaginary, x6x0.Real) * (180 / Math.PI);
            pd[7] = Math.Atan2(x7x0.Imaginary, x7x0.Real) * (180 / Math.PI);

            // The same shift by 360 maps each of the eight angles into [0, 360).
            pd[0] = pd[0] < 0 ? (360 + pd[0]) : pd[0];
            pd[1] = pd[1] < 0 ? (360 + pd[1]) : pd[1];
            pd[2] = pd[2] < 0 ? (360 + pd[2]) : pd[2];
            pd[3] = pd[3] < 0 ? (360 + pd[3]) : pd[3];
            pd[4] = pd[4] < 0 ? (360 + pd[4]) : pd[4];
            pd[5] = pd[5] < 0 ? (360 + pd[5]) : pd[5];
            pd[6] = pd[6] < 0 ? (360 + pd[6]) : pd[6];
            pd[7] = pd[7] < 0 ? (360 + pd[7]) : pd[7];

            return true;
        }

        /// <summary>
        /// Follows IbfCalcPhaseDelta except that the correlation uses the raw samples. The _diff
        /// arrays below receive plain copies of the inputs, so no mean is subtracted, and a
        /// constant offset in a chain adds to the sums and can move the angles.
        /// </summary>
        private bool IbfCalcPhaseDeltaFile(Complex[] x0, Complex[] x1, Complex[] x2, Complex[] x3, out double[] pd)
        {
            pd = new double[4];

            Complex x0_avg = new Complex(0, 0);
            Complex x1_avg = new Complex(0, 0);
            Complex x2_avg = new Complex(0, 0);
            Complex x3_avg = new Complex(0, 0);
            for (int i = 0; i < x0.Length; i++)
            {
                x0_avg += x0[i];
                x1_avg += x1[i];
                x2_avg += x2[i];
                x3_avg += x3[i];
            }
            x0_avg = x0_avg / (Complex)x0.Length;
            x1_avg = x1_avg / (Complex)x0.Length;
            x2_avg = x2_avg / (Complex)x0.Length;
            x3_avg = x3_avg / (Complex)x0.Length;

            Complex[] x0_diff = new Complex[x0.Length];
            Complex[] x1_diff = new Complex[x0.Length];
            Complex[] x2_diff = new Complex[x0.Length];
            Complex[] x3_diff = new Complex[x0.Length];

            // The copies keep any constant offset. For example, with x0 all 1+0j and x1 all 0+1j,
            // x1x0 becomes n·j and pd[1] is 90. IbfCalcPhaseDelta would instead reduce both chains
            // to zeros and report 0.
            for (int i = 0; i < x0.Length; i++)
            {
                x0_diff[i] = x0[i];
                x1_diff[i] = x1[i];
                x2_diff[i] = x2[i];
                x3_diff[i] = x3[i];
            }

            Complex x0x0 = (Complex)0;
            Complex x1x0 = (Complex)0;
            Complex x2x0 = (Complex)0;
            Complex x3x0 = (Complex)0;
            for (int i = 0; i < x0.Length; i++)
            {
                // Apart from the missing mean removal, the correlation, degree conversion and [0,
                // 360) shift below match IbfCalcPhaseDelta. pd[0] is again 0 for finite input.
                x0x0 += x0_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x1x0 += x1_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x2x0 += x2_diff[i] * (Complex.Conjugate(x0_diff[i]));
                x3x0 += x3_diff[i] * (Complex.Conjugate(x0_diff[i]));
            }

            pd[0] = Math.Atan2(x0x0.Imaginary, x0x0.Real) * (180 / Math.PI);
            pd[1] = Math.Atan2(x1x0.Imaginary, x1x0.Real) * (180 / Math.PI);
            pd[2] = Math.Atan2(x2x0.Imaginary, x2x0.Real) * (180 / Math.PI);
            pd[3] = Math.Atan2(x3x0.Imaginary, x3x0.Real) * (180 / Math.PI);

            pd[0] = pd[0] < 0 ? (360 + pd[0]) : pd[0];
            pd[1] = pd[1] < 0 ? (360 + pd[1]) : pd[1];
            pd[2] = pd[2] < 0 ? (360 + pd[2]) : pd[2];
            pd[3] = pd[3] < 0 ? (360 + pd[3]) : pd[3];
            return true;
        }


        /// <summary>
        /// The QTMTest and QTMParameter attributes expose this method and its phyId and OnOff
        /// parameters under the names shown.
        /// </summary>
        [QTMTest]
        [QTMParameter("OnOff", "false", " ", " ", "", "enable/disable")]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        public bool WlanIBFRxChain0OnOff(PhyID phyId, bool OnOff) //QSR2_MMSS_ADC0_Spare_Control
        {
            // The initial value equals the PhyID.A case value. The default branch therefore writes
            // the same register as A for any other PhyID.
            uint regVal = 0x005b7130;
            switch (phyId)
            {
                case PhyID.A:
                    regVal = 0x005b7130;
                    break;
                case PhyID.A1:
                    regVal = 0x007b7130;
                    break;
                case PhyID.B:
                    regVal = 0x009b7130;
                    break;
                default:
                    break;
            }
            // The two written values differ only in bit 0; all other bits in the low eleven are
            // set in both.
            if (OnOff)
                dutReg.RegWrite(regVal, 0x000007FF);
            else
                dutReg.RegWrite(regVal, 0x000007FE);
            // Always returns true whatever RegWrite does. If RegWrite throws, the exception
            // propagates, because this method has no catch.
            return true;
        }
        #endregion Test Commands Wrapper
    }
}
