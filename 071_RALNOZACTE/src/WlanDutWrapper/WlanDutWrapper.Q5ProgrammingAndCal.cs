/*
 * Exposes the DUT's Q5 programming and calibration commands as public methods of the
 * WlanDutWrapper partial class. Each method forwards to the matching call on the dut field. Where
 * a method takes a WLAN_UniversalPhyID, it converts it to a byte. It passes the other arguments
 * and out parameters through in the same order and returns the bool that call gives back. Every
 * out value is set to zero or to a presized array before the call. Any exception is logged through
 * QTALogMgr.Error with the method name and message, then turned into a false return. The methods
 * share only the dut field, and nothing in them checks or enforces an order between calls.
 */
using System;
using System.Numerics;
using RALNOZA.TestResource;
using static QC.QMSLPhone.Phone;
using System.IO.Compression;
using RALNOZA.TILib.LibraryManager;

namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {
        /// <summary>
        /// Sends the band, frequency, bandwidth code, chain masks, concmode and four user
        /// parameters to dut.q5_loadBdf, and returns its bool along with the status byte the call
        /// writes. Arguments are passed by position, and most of them are bytes. Swapping
        /// same-typed neighbours such as txchmask and rxchmask would still compile but would send
        /// the wrong values.
        /// </summary>
        public bool Q5_LoadBdf (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte bwcode,byte txchmask,byte rxchmask,byte concmode,uint userparm1,uint userparm2,uint userparm3,uint userparm4,out byte status)
        {
            bool ret = false;
            // status has to be definitely assigned before the try, because the catch path returns
            // without the call having completed. The compiler rejects the method otherwise. A
            // caller that sees false cannot tell a caught exception from a false returned by the
            // call itself.
            status = 0;
            try
            {
                // The explicit enum-to-byte conversion matches the byte PHY id the callee takes.
                // The enum's numeric value must fit in 0..255 to reach the callee unchanged.
                ret = dut.q5_loadBdf((byte)phyid,bandcode,freq,bwcode,txchmask,rxchmask,concmode,userparm1,userparm2,userparm3,userparm4,out status);
                return ret;
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, not the stack trace or any inner exception. The
                // exception goes no further, so the caller sees just false.
                RALNOZA.TestResource.QTALogMgr.Error("Q5_LoadBdf() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The argument order differs from Q5_LoadBdf. Here userparm1 and userparm2 come right
        /// after freq, and the two OSR indices adcosridx and dacosridx sit between bwcode and the
        /// chain masks. The call below must keep exactly this order, since the compiler cannot
        /// catch a swap between same-typed parameters.
        /// </summary>
        public bool Q5_PkDetCal (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,uint userparm1,uint userparm2,byte bwcode,byte adcosridx,byte dacosridx,byte txchmask,byte rxchmask,byte concmode,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_pkDetCal((byte)phyid,bandcode,freq,userparm1,userparm2,bwcode,adcosridx,dacosridx,txchmask,rxchmask,concmode,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_PkDetCal() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Takes a single chainmask instead of separate tx and rx masks, and adds the two band
        /// center frequencies. Three values come back: status, miscflags and userparmagc3. All of
        /// them are zeroed first so the catch path can return.
        /// </summary>
        public bool Q5_ProgAgc (WLAN_UniversalPhyID phyid,byte bandcode,byte bwcode,byte chainmask,byte concmode,byte phymode,byte dynprichan,byte userparmagc1,ushort freq,ushort band_center_freq1,ushort band_center_freq2,ushort userparmagc2,out byte status,out byte miscflags, out byte userparmagc3)
        {
            bool ret = false;
            status = 0;
            miscflags = 0;
            userparmagc3 = 0;
            try
            {
                // userparmagc1 is a byte and userparmagc2 a ushort, and they sit far apart in the
                // list. The third AGC value travels the other way, as an out.
                ret = dut.q5_progAgc((byte)phyid,bandcode,bwcode,chainmask,concmode,phymode,dynprichan,userparmagc1,freq,band_center_freq1,band_center_freq2,userparmagc2,out status,out miscflags, out userparmagc3);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_ProgAgc() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// This is the smallest of the channel-mask style wrappers. It has no user parameters, and
        /// status is its only output.
        /// </summary>
        public bool Q5_ProgChMask (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte bwcode,byte txchmask,byte rxchmask,byte concmode,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_progChMask((byte)phyid,bandcode,freq,bwcode,txchmask,rxchmask,concmode,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_ProgChMask() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Carries the full channel description: freq, both band center frequencies, chanidx,
        /// chanidxext, dynprichan and phymode. The tx and rx chain masks are placed at the end
        /// rather than after bwcode as in most other wrappers here.
        /// </summary>
        public bool Q5_ProgDeltaSlope (WLAN_UniversalPhyID phyid,byte bandcode,byte bwcode,byte concmode,ushort freq,ushort band_center_freq1,ushort band_center_freq2,byte chanidx,byte dynprichan,byte phymode,byte chanidxext,byte txchmask,byte rxchmask,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_progDeltaSlope((byte)phyid,bandcode,bwcode,concmode,freq,band_center_freq1,band_center_freq2,chanidx,dynprichan,phymode,chanidxext,txchmask,rxchmask,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_ProgDeltaSlope() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// femsetting is the only input beyond the common band, frequency, bandwidth, mask and
        /// concmode set. miscflags is returned alongside status.
        /// </summary>
        public bool Q5_ProgFem (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte bwcode,byte txchmask,byte rxchmask,byte concmode,byte femsetting,out byte status,out byte miscflags)
        {
            bool ret = false;
            status = 0;
            miscflags = 0;
            try
            {
                ret = dut.q5_progFem((byte)phyid,bandcode,freq,bwcode,txchmask,rxchmask,concmode,femsetting,out status,out miscflags);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_ProgFem() failed: " + ex.Message);
                return false;
            }
        }

         /// <summary>
         /// Extends the Q5_ProgFem inputs with userparm1, initblidx, col and numcol. All of these
         /// are passed through without any range check here.
         /// </summary>
         public bool Q5_ProgFreqDepIni (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,uint userparm1,byte bwcode,byte txchmask,byte rxchmask,byte concmode,byte femsetting,byte initblidx,byte col,byte numcol,out byte status,out byte miscflags)
         {
             bool ret = false;
             status = 0;
             miscflags = 0;
             try
             {
                 // The outputs are status and miscflags, in that order. This matches the order the
                 // two are zeroed above.
                 ret = dut.q5_progFreqDepIni((byte)phyid,bandcode,freq,userparm1,bwcode,txchmask,rxchmask,concmode,femsetting,initblidx,col,numcol,out status,out miscflags);
                 return ret;
             }
             catch (Exception ex)
             {
                 RALNOZA.TestResource.QTALogMgr.Error("Q5_ProgFreqDepIni() failed: " + ex.Message);
                 return false;
             }
         }

        /// <summary>
        /// The two rate-mask arrays are passed as references, not copies. The callee therefore sees
        /// the caller's arrays, and a null array is forwarded as null. The wrapper checks neither
        /// their length nor their content.
        /// </summary>
        public bool Q5_ProgIni (WLAN_UniversalPhyID phyid,byte chainmask,ushort freq,uint[] ratemask,uint[] ratemask11ac, byte wlanmode,byte bandwidth,byte antenna,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_progIni((byte)phyid,chainmask,freq,ratemask,ratemask11ac, wlanmode,bandwidth,antenna,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_ProgIni() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Needs only band, frequency, bandwidth code and concmode, with no chain masks.
        /// Q5_ProgXBar below has the same shape.
        /// </summary>
        public bool Q5_ProgRfa (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte bwcode,byte concmode,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_progRfa((byte)phyid,bandcode,freq,bwcode,concmode,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_ProgRfa() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Has the same parameter list and order as Q5_ProgRfa. Only the dut method it calls is
        /// different.
        /// </summary>
        public bool Q5_ProgXBar (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte bwcode,byte concmode,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_progXBar((byte)phyid,bandcode,freq,bwcode,concmode,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_ProgXBar() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Forwards the largest input set in this file to dut.q5_reset: the 37 parameters after
        /// phyid. dacgain, pdetattn and rssidbtodbmoffset are sbyte and tempcomp is int, and they
        /// keep those signed types all the way to the call. A value such as dacgain = -3 therefore
        /// arrives as -3, with no byte conversion that would turn it into 253.
        /// </summary>
        public bool Q5_Reset (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte bwcode,byte adcosridx,byte dacosridx,byte txchmask,byte rxchmask,byte concmode,byte chanidx,byte dynprichan,uint boardid,uint userparm1,uint userparm2,byte gainidx,sbyte dacgain,byte pacfg,sbyte pdetattn,byte clpcmode,byte glutupdate,byte plutupdate,byte femsetting,int tempcomp,uint phyresetctrl,ushort band_center_freq1,ushort band_center_freq2,byte rxfemsetting,byte phymode,byte chanidxext,byte homech,byte pwrmask,byte dpdmode,byte lotype,byte phydfsenmask,sbyte rssidbtodbmoffset,byte issbsmode,ushort adfssynthfreq,out byte status,out byte miscflags)
        {
            bool ret = false;
            status = 0;
            miscflags = 0;
            try
            {
                // The positional list must mirror the declaration exactly. Around thirty byte
                // arguments sit next to each other, so a misordered one still compiles.
                ret = dut.q5_reset((byte)phyid,bandcode,freq,bwcode,adcosridx,dacosridx,txchmask,rxchmask,concmode,chanidx,dynprichan,boardid,userparm1,userparm2,gainidx,dacgain,pacfg,pdetattn,clpcmode,glutupdate,plutupdate,femsetting,tempcomp,phyresetctrl,band_center_freq1,band_center_freq2,rxfemsetting,phymode,chanidxext,homech,pwrmask,dpdmode,lotype,phydfsenmask,rssidbtodbmoffset,issbsmode,adfssynthfreq,out status,out miscflags);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_Reset() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Takes the same inputs as Q5_ProgRfa and returns only status. No miscflags is returned,
        /// unlike Q5_Reset.
        /// </summary>
        public bool Q5_ResetHw (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte bwcode,byte concmode,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_resetHw((byte)phyid,bandcode,freq,bwcode,concmode,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_ResetHw() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The 25 inputs after phyid include cal_mode, calcmdid, tableidx, chainidx, doswpp and
        /// resulttype, plus five user parameters. The only output is status, so any calibration
        /// result has to be read through another call.
        /// </summary>
        public bool Q5_RxDCOCal (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte bwcode,byte txchmask,byte rxchmask,byte concmode,byte cal_mode,byte homech,byte dtim,byte extlna,byte extpa,byte phymode,byte calcmdid,byte tableidx,uint userparm1,uint userparm2,uint userparm3,uint userparm4,uint userparm5,byte progpriorsec,byte chainidx,byte doswpp,byte resulttype,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_rxDCOCal((byte)phyid,bandcode,freq,bwcode,txchmask,rxchmask,concmode,cal_mode,homech,dtim,extlna,extpa,phymode,calcmdid,tableidx,userparm1,userparm2,userparm3,userparm4,userparm5,progpriorsec,chainidx,doswpp,resulttype,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_RxDCOCal() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Each of the twelve outputs ending in Ret pairs with an input of the same stem. For
        /// example, bb_dcoc_rangei is sent and bb_dcoc_rangeiRet comes back. The range outputs are
        /// bytes and the override outputs are ushorts, matching their inputs. init_value_i and
        /// init_value_q are signed ints.
        /// </summary>
        public bool Q5_RxDco_HwCal (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte bwcode,byte txchmask,byte rxchmask,byte concmode,byte verbose,byte bb_dcoc_range,byte rf_dcoc_range,byte init_lut,uint userparm1,uint userparm2,uint userparm3,uint userparm4,ushort rf_ovrd,ushort bb_ovrd,byte bb_dcoc_rangei,byte bb_dcoc_rangeq,byte rf_dcoc_rangei,byte rf_dcoc_rangeq,ushort bb_ovrdi,ushort bb_ovrdq,ushort rf_ovrdi,ushort rf_ovrdq,byte bb_dcoc_range0i,byte bb_dcoc_range0q,byte rf_dcoc_range0i,byte rf_dcoc_range0q,int init_value_i,int init_value_q,byte chbit,byte chcal,byte rf_first,byte num_gain,byte lpbk_mode,out byte bb_dcoc_rangeiRet,out byte bb_dcoc_rangeqRet,out byte rf_dcoc_rangeiRet,out byte rf_dcoc_rangeqRet,out ushort bb_ovrdiRet,out ushort bb_ovrdqRet,out ushort rf_ovrdiRet,out ushort rf_ovrdqRet,out byte bb_dcoc_range0iRet,out byte bb_dcoc_range0qRet,out byte rf_dcoc_range0iRet,out byte rf_dcoc_range0qRet,out byte status)
        {
            bool ret = false;
            // Every Ret output and status is zeroed here, before the try. This lets the catch path
            // return false with all thirteen outputs definitely assigned.
            bb_dcoc_rangeiRet = 0;
            bb_dcoc_rangeqRet = 0;
            rf_dcoc_rangeiRet = 0;
            rf_dcoc_rangeqRet = 0;
            bb_ovrdiRet = 0;
            bb_ovrdqRet = 0;
            rf_ovrdiRet = 0;
            rf_ovrdqRet = 0;
            bb_dcoc_range0iRet = 0;
            bb_dcoc_range0qRet = 0;
            rf_dcoc_range0iRet = 0;
            rf_dcoc_range0qRet = 0;
            status = 0;
            try
            {
                // The inputs end at lpbk_mode. After that come the twelve Ret outputs in the order
                // they were declared, and status comes last.
                ret = dut.q5_rxDco_HwCal((byte)phyid,bandcode,freq,bwcode,txchmask,rxchmask,concmode,verbose,bb_dcoc_range,rf_dcoc_range,init_lut,userparm1,userparm2,userparm3,userparm4,rf_ovrd,bb_ovrd,bb_dcoc_rangei,bb_dcoc_rangeq,rf_dcoc_rangei,rf_dcoc_rangeq,bb_ovrdi,bb_ovrdq,rf_ovrdi,rf_ovrdq,bb_dcoc_range0i,bb_dcoc_range0q,rf_dcoc_range0i,rf_dcoc_range0q,init_value_i,init_value_q,chbit,chcal,rf_first,num_gain,lpbk_mode,out bb_dcoc_rangeiRet,out bb_dcoc_rangeqRet,out rf_dcoc_rangeiRet,out rf_dcoc_rangeqRet,out bb_ovrdiRet,out bb_ovrdqRet,out rf_ovrdiRet,out rf_ovrdqRet,out bb_dcoc_range0iRet,out bb_dcoc_range0qRet,out rf_dcoc_range0iRet,out rf_dcoc_range0qRet,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_RxDco_HwCal() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Has the same signature shape as Q5_PkDetCal, Q5_RxIqCal, Q5_TxClCal and Q5_TxIqCal. Only
        /// the dut method called is different, so a change to one of these argument lists usually
        /// belongs in all five.
        /// </summary>
        public bool Q5_RxFltCal (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,uint userparm1,uint userparm2,byte bwcode,byte adcosridx,byte dacosridx,byte txchmask,byte rxchmask,byte concmode,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_rxFltCal((byte)phyid,bandcode,freq,userparm1,userparm2,bwcode,adcosridx,dacosridx,txchmask,rxchmask,concmode,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_RxFltCal() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The callee name starts with a capital R (q5_RxIqCal), unlike most other dut calls here.
        /// The call has to use that exact spelling.
        /// </summary>
        public bool Q5_RxIqCal (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,uint userparm1,uint userparm2,byte bwcode,byte adcosridx,byte dacosridx,byte txchmask,byte rxchmask,byte concmode,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_RxIqCal((byte)phyid,bandcode,freq,userparm1,userparm2,bwcode,adcosridx,dacosridx,txchmask,rxchmask,concmode,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_RxIqCal() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Carries calchn, calgain, trainidx and an iter count, followed by eight user parameters.
        /// bwcode and the chain masks come last in this list, not first.
        /// </summary>
        public bool Q5_SampleCal (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte calchn,byte calgain,byte trainidx,byte concmode,uint iter,uint userparm1,uint userparm2,uint userparm3,uint userparm4,uint userparm5,uint userparm6,uint userparm7,uint userparm8,byte bwcode,byte txchmask,byte rxchmask,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_sampleCal((byte)phyid,bandcode,freq,calchn,calgain,trainidx,concmode,iter,userparm1,userparm2,userparm3,userparm4,userparm5,userparm6,userparm7,userparm8,bwcode,txchmask,rxchmask,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_SampleCal() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Has the same inputs as Q5_LoadBdf, in the same order, with four user parameters. It
        /// returns only status.
        /// </summary>
        public bool Q5_SetBw (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte bwcode,byte txchmask,byte rxchmask,byte concmode,uint userparm1,uint userparm2,uint userparm3,uint userparm4,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_setBw((byte)phyid,bandcode,freq,bwcode,txchmask,rxchmask,concmode,userparm1,userparm2,userparm3,userparm4,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_SetBw() failed: " + ex.Message);
                return false;
            }
        }

         /// <summary>
         /// Each input ending in _stub has an out parameter with the matching stem. For example,
         /// phy_mask_stub is sent and phy_mask comes back. This is the only wrapper here without a
         /// status output, so the bool return is the only success signal.
         /// </summary>
         public bool Q5_SetChannel (WLAN_UniversalPhyID phyid,byte phy_mask_stub,byte radio_mask_stub,byte crossing_stub,byte xconnection_stub,byte mode_stub,
             ushort freq, uint center_channel_r0_stub, uint center_channel_r1_stub, byte bw_r0_stub, byte bw_r1_stub, byte primary_location_r0_stub, byte primary_location_r1_stub,
             uint cal_mask_stub, uint force_cal_mask_stub, uint userparm1, uint userparm2, byte bandcode, byte bwcode, byte txchmask, byte rxchmask, ushort band_center_freq1, ushort band_center_freq2, byte chanidx, byte dynprichan, byte rxfemsetting, byte phymode, byte femsetting, byte chanidxext
             , ushort adfssynthfreq, byte synthselmask, out byte phy_mask, out byte radio_mask, out byte crossing, out byte xconnection, out byte bw_r0, out byte bw_r1, out byte mode, out uint center_channel_r0, out uint center_channel_r1, 
             out uint cal_mask, out uint force_cal_mask, out byte primary_location_r0, out byte primary_location_r1)
        {
            bool ret = false;
            // All thirteen outputs are zeroed so the catch path can return. Until the call
            // succeeds, they do not echo the _stub inputs.
            phy_mask = 0;
            radio_mask = 0;
            crossing = 0;
            xconnection = 0;
            bw_r0 = 0;
            bw_r1 = 0;
            mode = 0;
            center_channel_r0 = 0;
            center_channel_r1 = 0;
            cal_mask = 0;
            force_cal_mask = 0;
            primary_location_r0 = 0;
            primary_location_r1 = 0;
            try
            {
                // adfssynthfreq and synthselmask are the last two inputs, placed after chanidxext.
                // The thirteen outputs follow in the same order as in the declaration.
                ret = dut.q5_setChannel((byte)phyid,phy_mask_stub,radio_mask_stub,crossing_stub,xconnection_stub,mode_stub,
                    freq, center_channel_r0_stub, center_channel_r1_stub, bw_r0_stub, bw_r1_stub, primary_location_r0_stub, primary_location_r1_stub,
                    cal_mask_stub, force_cal_mask_stub, userparm1, userparm2, bandcode, bwcode, txchmask, rxchmask, band_center_freq1, band_center_freq2, chanidx, dynprichan, rxfemsetting, phymode, femsetting, chanidxext, adfssynthfreq, synthselmask
                    , out phy_mask, out radio_mask, out crossing, out xconnection, out bw_r0, out bw_r1, out mode, out center_channel_r0, out center_channel_r1, out cal_mask, out force_cal_mask, out primary_location_r0, out primary_location_r1);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_SetChannel() failed: " + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// This is the only wrapper without a phyid. It sends six uint bitmaps or flags as given
        /// and returns status.
        /// </summary>
        public bool Q5_SetCntrls (uint dbgbitmap,uint flags,uint userbitmap1,uint userbitmap2,uint userbitmap3,uint userbitmap4,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_setCntrls(dbgbitmap,flags,userbitmap1,userbitmap2,userbitmap3,userbitmap4,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_SetCntrls() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Takes no frequency or bandwidth. Only band, chain masks, two user parameters, concmode
        /// and lpmode are sent.
        /// </summary>
        public bool Q5_SetMode (WLAN_UniversalPhyID phyid,byte bandcode,byte txchmask,byte rxchmask,uint userparm1,uint userparm2,byte concmode,byte lpmode,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_setMode((byte)phyid,bandcode,txchmask,rxchmask,userparm1,userparm2,concmode,lpmode,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_SetMode() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends the ADC and DAC OSR indices together with band, frequency, bandwidth code and
        /// concmode. It takes no chain masks.
        /// </summary>
        public bool Q5_SetPhyClk (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte bwcode,byte adcosridx,byte dacosridx,byte concmode,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_setPhyClk((byte)phyid,bandcode,freq,bwcode,adcosridx,dacosridx,concmode,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_SetPhyClk() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Keeps the same gain inputs as Q5_Reset (gainidx, signed dacgain, pacfg and signed
        /// pdetattn), with tempcomp as an int. It adds regulatory and antenna power limits, flags,
        /// txpower and tpscale. It returns status and miscflags.
        /// </summary>
        public bool Q5_SetTPC (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,int tempcomp,byte bwcode,byte txchmask,byte rxchmask,byte concmode,byte gainidx,sbyte dacgain,byte pacfg,sbyte pdetattn,byte clpcmode,byte glutupdate,byte plutupdate,byte phymode,ushort band_center_freq1,ushort band_center_freq2,uint chanmaxregpower,uint chanantennamax,uint flags,ushort txpower,ushort userparmagc2,uint tpscale,out byte status,out byte miscflags)
        {
            bool ret = false;
            status = 0;
            miscflags = 0;
            try
            {
                ret = dut.q5_setTPC((byte)phyid,bandcode,freq,tempcomp,bwcode,txchmask,rxchmask,concmode,gainidx,dacgain,pacfg,pdetattn,clpcmode,glutupdate,plutupdate,phymode,band_center_freq1,band_center_freq2,chanmaxregpower,chanantennamax,flags,txpower,userparmagc2,tpscale,out status,out miscflags);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_SetTPC() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Has the same parameters as Q5_RxFltCal and its siblings, and forwards them to
        /// dut.q5_txClCal.
        /// </summary>
        public bool Q5_TxClCal (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,uint userparm1,uint userparm2,byte bwcode,byte adcosridx,byte dacosridx,byte txchmask,byte rxchmask,byte concmode,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_txClCal((byte)phyid,bandcode,freq,userparm1,userparm2,bwcode,adcosridx,dacosridx,txchmask,rxchmask,concmode,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_TxClCal() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Has the same parameters as Q5_TxClCal, and forwards them to dut.q5_txIqCal.
        /// </summary>
        public bool Q5_TxIqCal (WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,uint userparm1,uint userparm2,byte bwcode,byte adcosridx,byte dacosridx,byte txchmask,byte rxchmask,byte concmode,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_txIqCal((byte)phyid,bandcode,freq,userparm1,userparm2,bwcode,adcosridx,dacosridx,txchmask,rxchmask,concmode,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_TxIqCal() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Needs only the PHY id and two user parameters, and returns status.
        /// </summary>
        public bool Q5_WarmReset (WLAN_UniversalPhyID phyid,uint userparm1,uint userparm2,out byte status)
        {
            bool ret = false;
            status = 0;
            try
            {
                ret = dut.q5_warmReset((byte)phyid,userparm1,userparm2,out status);
                return ret;
            }
            catch (Exception ex)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Q5_WarmReset() failed: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Sends the calibration setup together with the caller's measuredpwr array. Nothing here
        /// ties nummeasuredpwr to measuredpwr.Length, so keeping the two consistent is left to the
        /// caller. It returns status, miscflags, numchain, four calibration data buffers, each with
        /// an offset and a length, the 2g and 5g frequency lists, chain masks and per-band point
        /// data.
        /// </summary>
        public bool Q5_TpcCal(WLAN_UniversalPhyID phyid,byte bandcode,ushort freq,byte bwcode,byte txchmask,byte rxchmask,byte concmode,
     byte gainidx,byte calpts,sbyte pdetattn,byte calmode,byte clpcmode,byte glutupdate,byte plutupdate
        ,byte nummeasuredpwr,int tempcomp,uint userparm1,uint userparm2,uint userparm3,uint userparm4,uint userparm5,uint userparm6,uint userparm7,uint userparm8, short[] measuredpwr,
 out byte status, out byte miscflags, out byte numchain, out byte[] caldata2g, out ushort caldata2goffset, out ushort caldata2glength, out byte[] caldata5g, out ushort caldata5goffset, out ushort caldata5glength, 
 out byte[] caldata2g_clpc, out ushort caldata2goffset_clpc, out ushort caldata2glength_clpc, out byte[] caldata5g_clpc, out ushort caldata5goffset_clpc, out ushort caldata5glength_clpc, 
 out byte numfreq2g, out byte[] freq2g, out byte numfreq5g, out byte[] freq5g, out byte[] chainmasks, out byte numcalpt2g, out byte numcalpt5g, out short[] tgtpwr2g, out byte[] calpt2g, out byte[] txgains2g, out byte[] dacgains2g, out byte[] pacfg2g, out short[] tgtpwr5g, out byte[] calpt5g, out byte[] txgains5g, out byte[] dacgains5g, out byte[] pacfg5g)
{

    bool ret = false;
    status = 0;
    miscflags = 0;
    numchain = 0;
    // The presized buffers are 256 bytes for each 2g data buffer and 512 for each 5g one. The
    // frequency lists hold 14 and 32 entries, chainmasks holds 4, and each of the ten per-band
    // arrays below holds 13. These are out parameters, so the callee must assign every one of them
    // before it returns normally. On success the caller holds whatever arrays the callee set.
    // These presized arrays remain only if the call throws before writing them.
    caldata2g = new byte[256];
    // Each data buffer has its own offset and length pair, and each pair stays 0 until the call
    // writes it.
    caldata2goffset = 0;
    caldata2glength = 0;
    caldata5g = new byte[512];
    caldata5goffset = 0;
    caldata5glength = 0;
    caldata2g_clpc = new byte[256];
    caldata2goffset_clpc = 0;
    caldata2glength_clpc = 0;
    caldata5g_clpc = new byte[512];
    caldata5goffset_clpc = 0;
    caldata5glength_clpc = 0;
    numfreq2g = 0;
    freq2g = new byte[14];
    numfreq5g = 0;
    freq5g = new byte[32];
    chainmasks = new byte[4];
    numcalpt2g = 0;
    numcalpt5g = 0;
    // tgtpwr2g and tgtpwr5g are short arrays, so negative values fit. The other per-band arrays
    // are bytes.
    tgtpwr2g = new short[13];
    calpt2g = new byte[13];
    txgains2g = new byte[13];
    dacgains2g = new byte[13];
    pacfg2g = new byte[13];
    tgtpwr5g = new short[13];
    calpt5g = new byte[13];
    txgains5g = new byte[13];
    dacgains5g = new byte[13];
    pacfg5g = new byte[13];
    try
    {
        // The outputs come in this order: status, miscflags and numchain, then the four buffer
        // triples (2g, 5g, 2g_clpc, 5g_clpc), then numfreq2g and freq2g, numfreq5g and freq5g,
        // chainmasks and the two point counts. Last come the five 2g arrays followed by the five
        // 5g arrays.
        ret = dut.q5_TpcCal((byte)phyid,bandcode,freq,bwcode,txchmask,rxchmask,concmode,gainidx,calpts,pdetattn,calmode,
            clpcmode,glutupdate,plutupdate,nummeasuredpwr,tempcomp,userparm1,userparm2,userparm3,userparm4,userparm5,userparm6,userparm7,
             userparm8, measuredpwr, out  status, out  miscflags,                      out  numchain, out  caldata2g, out  caldata2goffset, out  caldata2glength, out  caldata5g, 
            out  caldata5goffset, out  caldata5glength, out  caldata2g_clpc, out  caldata2goffset_clpc, out  caldata2glength_clpc, out  caldata5g_clpc, out  caldata5goffset_clpc,
             out  caldata5glength_clpc, out  numfreq2g, out  freq2g, out  numfreq5g, out  freq5g, out  chainmasks, out  numcalpt2g, out  numcalpt5g, out  tgtpwr2g,
             out  calpt2g, out  txgains2g, out  dacgains2g, out  pacfg2g, out  tgtpwr5g, out  calpt5g, out  txgains5g,
             out  dacgains5g, out  pacfg5g);
        return ret;
    }
    catch (Exception ex)
    {
        // Unlike the wrappers above it, this one logs through the short QTALogMgr name. It
        // resolves through the RALNOZA.TestResource using directive, so the log target is the
        // same.
        QTALogMgr.Error("Q5_TpcCal() failed: " + ex.Message);
        return false;
    }
}
        /// <summary>
        /// fixednfcalvalue is a signed int and itercount an unsigned count. Four uint results come
        /// back, two labelled a and two labelled b, each for ch0 and ch1, followed by status and
        /// miscflags.
        /// </summary>
        public bool Q5_NfCal(WLAN_UniversalPhyID phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, int fixednfcalvalue, uint itercount, uint userparm1, uint userparm2,
            out uint nfcalresult_ch0_a, out uint nfcalresult_ch1_a,out uint nfcalresult_ch0_b, out uint nfcalresult_ch1_b, out byte status,out byte miscflags)
        {
            bool ret = false;
            // The four result values start at 0, so after a caught exception they hold zero unless
            // the call wrote them before failing.
            nfcalresult_ch0_a = 0;
            nfcalresult_ch1_a = 0;
            nfcalresult_ch0_b = 0;
            nfcalresult_ch1_b = 0;
            status = 0;
            miscflags = 0;
            try
            {
                ret = dut.q5_nfCal((byte)phyid, bandcode, freq, bwcode, txchmask, rxchmask, concmode, fixednfcalvalue, itercount, userparm1, userparm2,
                    out nfcalresult_ch0_a, out nfcalresult_ch1_a, out nfcalresult_ch0_b, out nfcalresult_ch1_b, out status, out miscflags);
                return ret;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_NfCal() failed: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Function wrapper around the DUT func "Q5_CombinedCal" to allow calling this function from
        /// INSTR level (i.e. it requires CTE to populate input arguments)
        /// </summary>
        public bool Q5_CombinedCal(WLAN_UniversalPhyID phyid, byte bandcode, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode,
            byte drmimpair, byte phymode, byte dynprichan, byte homech, byte dtim, byte extlna, byte extpa, byte issbsmode, byte calchmask, byte calmode, byte calcmdid, byte combcaltype,
            uint[] blocksize, uint enginesharing, uint drivetxglutidx, uint enableblockaccavg, uint dcestwindowsize, uint numofblocks, uint rxgainsettlingtime, uint txgainsettlingtime, uint txshiftsettlingtime,
            uint calmodesettlingtime, uint loopbacksettlingtime, uint txresiduesettlingtime, uint[] numtaps, uint fixedgain, uint numiters, uint numtxgains, uint coarselocal, uint[] numsamplestoreadback, 
            ushort freq, ushort mhz, out byte status)
        {
            // status is the only output. The three uint arrays (blocksize, numtaps and
            // numsamplestoreadback) are passed by reference, and the wrapper checks neither their
            // lengths nor null.
            bool ret = false;
            status = 0;
            try
            {
                // freq and mhz are both ushort and come last. Swapping them at this call or in the
                // caller would still compile, so their order has to match the callee exactly.
                ret = dut.q5_combinedCal((byte)phyid, bandcode, bwcode, adcosridx, dacosridx, txchmask, rxchmask, concmode, drmimpair, phymode, dynprichan, homech, dtim, extlna, 
                    extpa, issbsmode, calchmask, calmode, calcmdid, combcaltype, blocksize, enginesharing, drivetxglutidx, enableblockaccavg, dcestwindowsize, numofblocks, rxgainsettlingtime,
                    txgainsettlingtime, txshiftsettlingtime, calmodesettlingtime, loopbacksettlingtime, txresiduesettlingtime, numtaps, fixedgain, numiters, numtxgains, coarselocal, 
                    numsamplestoreadback, freq, mhz, out status);
                return ret;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_CombinedCal() failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns two uint arrays and num_engines for the given PHY, chain mask and bandwidth
        /// code. The chainmask is a single mask rather than separate tx and rx masks.
        /// </summary>
        public bool Q5_CalInfoDump(WLAN_UniversalPhyID phyid, byte chainmask, byte bwcode, 
            out uint[] calinfomeml32, out uint[] calinfomemu32, out byte num_engines)
        {
            bool ret = false;
            // Both arrays are presized to 3840 elements. As out parameters, they are replaced by
            // whatever the callee assigns on a normal return, so their final length comes from the
            // callee rather than from this size.
            calinfomeml32 = new uint[3840];
            calinfomemu32 = new uint[3840];
            num_engines = 0;
            try
            {
                ret = dut.q5_calInfoDump((byte)phyid, chainmask, bwcode,  out calinfomeml32, out calinfomemu32, out num_engines);
                return ret;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_CalInfoDump() failed: " + ex.Message);
                return false;
            }
        }
    }
}
