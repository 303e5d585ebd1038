/*
 * Exposes Q5 diagnostic operations on the WLAN device under test as public methods of
 * WlanDutWrapper. Each method forwards its arguments unchanged to the matching q5_ method on the
 * dut object. The only change is that the PHY identifier enum is cast to a byte. Every method has
 * the same shape: give each out parameter a default, make one call inside a try, and return that
 * call's bool. On any exception it logs the message through QTALogMgr.Error and returns false. The
 * methods keep no state of their own beyond the shared dut object and impose no call order, so any
 * sequencing the device needs is left to the caller.
 */
using System;
using RALNOZA.TestResource;
using RALNOZA.CTE.WlanDutControl;

namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {
        /// <summary>
        /// Forwards a forced-gain request for one PHY and returns dut's bool. The three arrays are
        /// passed as references, not copies, so dut works on the caller's own arrays. No length
        /// checks are made here.
        /// </summary>
        public bool Q5_ForceGainMode(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte forcetargetpower, sbyte forcedtargetpowerdbm4, byte forcedacgain, sbyte[] forceddacgaindb8, byte[] forcedtxgainidx, uint[] forcedglutidxvalues, uint forceglutidx, byte txchmask, byte forcetxgainidx, out byte status)
        {
            // retVal starts false but is always overwritten by the dut call. The catch returns a
            // literal false, not retVal, so this initial value never reaches a caller.
            bool retVal = false;
            // status must be assigned before the try because C# requires every out parameter to be
            // set on every return path, including the catch. A caller that gets false from an
            // exception therefore reads status 0, unless dut wrote status before throwing.
            status = 0;

            try
            {
                // (byte)phyid narrows the enum to the byte dut expects. If the enum's underlying
                // type is wider than byte, then in an unchecked context only the low eight bits
                // survive; for example, 257 would arrive as 1.
                retVal = dut.q5_forceGainMode((byte)phyid, forcetargetpower, forcedtargetpowerdbm4, forcedacgain, forceddacgaindb8, forcedtxgainidx, forcedglutidxvalues, forceglutidx, txchmask, forcetxgainidx, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, so the exception type and stack trace are dropped. A
                // false return can mean either that dut reported failure or that dut threw, and
                // this log line is the only way to tell the two apart.
                QTALogMgr.Error("Q5_ForceGainMode() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// numentries, chainindex and channelindex travel separately from the two arrays. Nothing
        /// here checks that numentries fits the array lengths, so any such rule is left to dut.
        /// </summary>
        public bool Q5_AlutReadWrite(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte[] targetpowerdbm, byte[] lutgaindig, byte numentries, byte chainindex, byte channelindex, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_alutReadWrite((byte)phyid, targetpowerdbm, lutgaindig, numentries, chainindex, channelindex, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_AlutReadWrite() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// The order differs from Q5_AlutReadWrite: numentries and the indices come before the
        /// lutgaindig array. They are passed to dut in this same order, so positional callers must
        /// follow this signature, not the Alut one.
        /// </summary>
        public bool Q5_PlutReadWrite(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte numentries, byte chainindex, byte channelindex, byte[] lutgaindig, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_plutReadWrite((byte)phyid, numentries, chainindex, channelindex, lutgaindig, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_PlutReadWrite() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Takes four parallel arrays of different element types (short, byte and two sbyte) plus
        /// an entry count. Like the other LUT wrappers, it forwards them by reference without
        /// checking that their lengths agree.
        /// </summary>
        public bool Q5_GlutReadWrite(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, short[] lutpowermeasured, byte[] luttxgainindex, sbyte[] lutmindacgaincal, sbyte[] lutclpcerror, byte numentries, byte chainindex, byte channelindex, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_glutReadWrite((byte)phyid, lutpowermeasured, luttxgainindex, lutmindacgaincal, lutclpcerror, numentries, chainindex, channelindex, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_GlutReadWrite() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// All twenty-one inputs go to q5_channelSwitch in declared order. Many neighbouring
        /// parameters share the byte or ushort type, so swapping two at a call site still compiles.
        /// Named arguments make such a swap visible.
        /// </summary>
        public bool Q5_ChannelSwitch(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte bandcode, byte bwcode, byte phymode, ushort mhz, ushort band_center_freq1, ushort band_center_freq2, ushort calmask, byte txchmask, byte rxchmask, byte concmode, byte dynprichan, byte homech, byte pwrmask, byte extlna, byte extpa, byte issbsmode, byte lotype, byte dpdmode, byte loadinimask, sbyte rssidbtodbmoffset, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_channelSwitch((byte)phyid, bandcode, bwcode, phymode, mhz,band_center_freq1, band_center_freq2, calmask, txchmask, rxchmask,  concmode, dynprichan, homech, pwrmask, extlna, extpa,    issbsmode, lotype, dpdmode, loadinimask, rssidbtodbmoffset, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_ChannelSwitch() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Returns a memory dump through memdata as well as a status. The bool return and status
        /// come from dut, as in the other wrappers.
        /// </summary>
        public bool Q5_PhyDbgDump(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, uint phydbgdumpoption, uint bank_number, byte burst_mode, byte mode, byte is_32_64_bit, out uint[] memdata, out byte status)
        {
            bool retVal = false;
            // This 20480-element buffer only survives if dut throws before assigning memdata. On
            // any normal return dut must assign its out argument, so a successful caller gets
            // dut's array and should read its actual length.
            memdata = new uint[20480];
            status = 0;

            try
            {
                retVal = dut.q5_phyDbgDump((byte)phyid, phydbgdumpoption, bank_number, burst_mode, mode, is_32_64_bit, out memdata, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_PhyDbgDump() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Sends one IPC command on the given ring index and reports only a status byte. ring_idx
        /// and ipc_cmd are passed through without range checks.
        /// </summary>
        public bool Q5_SendIPC(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte ring_idx, byte ipc_cmd, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_sendIPC((byte)phyid, ring_idx, ipc_cmd, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_SendIPC() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Takes no phyid, so this call carries no PHY selector. The eight per-chain frequency
        /// arrays and five params are forwarded as given, with the arrays shared by reference.
        /// </summary>
        public bool Q5_SpurMitigation(uint[] spurfreqprichn0, uint[] spurfreqprichn1, uint[] spurfreqprichn2, uint[] spurfreqprichn3, uint[] spurfreqextchn0, uint[] spurfreqextchn1, uint[] spurfreqextchn2, uint[] spurfreqextchn3, uint param1, uint param2, uint param3, uint param4, uint param5, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_spurMitigation(spurfreqprichn0, spurfreqprichn1, spurfreqprichn2, spurfreqprichn3, spurfreqextchn0, spurfreqextchn1, spurfreqextchn2, spurfreqextchn3, param1, param2, param3, param4, param5, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_SpurMitigation() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Only a status comes back; no memory contents are returned to the caller by this wrapper.
        /// startaddr and stopaddr are forwarded without checking that stopaddr is not below
        /// startaddr.
        /// </summary>
        public bool Q5_MemDump(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, uint startaddr, uint stopaddr, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_memDump((byte)phyid, startaddr, stopaddr, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_MemDump() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Forwards eight capture settings for one PHY and returns only a status. The capture data
        /// itself is not returned through this method.
        /// </summary>
        public bool Q5_AdcCaptinMem(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte testcase, byte txchmask, byte rxchmask, byte ddr, byte phydbgmode, byte capturemode, byte triggermode, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                // The return shares a line with the call but behaves like every other wrapper
                // here: dut's bool is returned directly when no exception occurs.
                retVal = dut.q5_AdcCaptinMem((byte)phyid, testcase, txchmask, rxchmask, ddr, phydbgmode, capturemode, triggermode, out status);       return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_AdcCaptinMem() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Takes no phyid. A single regaddr and a regaddrarray are both forwarded, with regsize and
        /// regflags. How dut chooses between the single address and the array is decided inside
        /// dut, not here.
        /// </summary>
        public bool Q5_Q5RegRead(uint regaddr, uint[] regaddrarray, uint regsize, uint regflags, out uint[] regdata, out byte status)
        {
            bool retVal = false;
            // As with memdata in Q5_PhyDbgDump, this 320-element preset is only what the caller
            // sees if dut throws before assigning regdata.
            regdata = new uint[320]; // DIAG_WLAN_Q5_GENERIC_MAX_SIZE_U32
            status = 0;

            try
            {
                retVal = dut.q5_q5RegRead(regaddr, regaddrarray, regsize, regflags, out regdata, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_Q5RegRead() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// regdata is an input here, unlike the out regdata of Q5_Q5RegRead. The caller's array is
        /// passed by reference, and regsize is not compared to its length.
        /// </summary>
        public bool Q5_Q5RegWrite(uint regaddr, uint regsize, uint regflags, uint[] regdata, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_q5RegWrite(regaddr, regsize, regflags, regdata, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_Q5RegWrite() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Returns two results instead of a single status: a PLL-locked flag and a clock-switch
        /// status. Both come from dut after it receives the board id, PLL mode, test control and
        /// GPIO settings.
        /// </summary>
        public bool Q5_ClkSwitch(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, uint boardid, uint pllmode, uint testctrl, uint gpio2grst, uint gpio5grst, uint gpiomuxsel, byte bandcode, out byte phybplllocked, out byte clkswitchstatus)
        {
            // phybplllocked and clkswitchstatus are both zeroed before the try. This lets the
            // exception path return false with both outs definitely assigned.
            bool retVal = false;
            phybplllocked = 0;
            clkswitchstatus = 0;

            try
            {
                retVal = dut.q5_clkSwitch((byte)phyid, boardid, pllmode, testctrl, gpio2grst, gpio5grst, gpiomuxsel, bandcode, out phybplllocked, out clkswitchstatus);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_ClkSwitch() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Takes band codes and types for three PHY slots alongside phyid. These are forwarded in
        /// one call together with the RSSI offset, board id and flags.
        /// </summary>
        public bool Q5_BootSeq(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte bandcodephya0, byte bandcodephya1, byte bandcodephyb, byte typephya0, byte typephya1, byte typephyb, sbyte rssidbtodbmoffset, uint boardid, uint flags, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_bootSeq((byte)phyid, bandcodephya0, bandcodephya1, bandcodephyb, typephya0, typephya1, typephyb, rssidbtodbmoffset, boardid, flags, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_BootSeq() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Returns the captured samples as two arrays, datai and dataq, after a status byte. Note
        /// that status comes before the two data arrays in the out list.
        /// </summary>
        public bool Q5_PhyAdcCapture(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte adccompmode, ushort cap_poststore, byte chainmask, byte adctriggermode, byte chanmem, byte phydbg_mode, byte cap_fsmstate, byte cap_en_prestore, byte cap_eventnum, byte cap_stopontrig, out byte status, out ushort[] datai, out ushort[] dataq)
        {
            bool retVal = false;
            status = 0;
            // Each starts as a 64-element array, but these only reach the caller if dut throws
            // before assigning them. On success, dut's arrays replace them and their lengths come
            // from dut.
            datai = new ushort[64];
            dataq = new ushort[64];

            try
            {
                retVal = dut.q5_phyAdcCapture((byte)phyid, adccompmode, cap_poststore, chainmask, adctriggermode, chanmem, phydbg_mode, cap_fsmstate, cap_en_prestore, cap_eventnum, cap_stopontrig, out status, out datai, out dataq);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_PhyAdcCapture() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Has no status out, so the bool is the only result. It is false both when dut reports
        /// failure and when dut throws. Q5_Generic2 and Q5_Generic3 share this exact signature and
        /// differ only in which dut method they call.
        /// </summary>
        public bool Q5_Generic1(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8)
        {
            bool retVal = false;

            try
            {
                retVal = dut.q5_generic1((byte)phyid, userparm1, userparm2, userparm3, userparm4, userparm5, userparm6, userparm7, userparm8);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_Generic1() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Forwards a debug control code with band, bandwidth, chain masks, frequency and three
        /// params for one PHY. Only a status byte comes back.
        /// </summary>
        public bool Q5_DebugPhyRf(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte bandcode, byte bwcode, byte dbgctrl, byte txchmask, byte rxchmask, ushort freq, uint param1, uint param2, uint param3, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_debugPhyRf((byte)phyid, bandcode, bwcode, dbgctrl, txchmask, rxchmask, freq, param1, param2, param3, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_DebugPhyRf() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Forwards system transmit settings for one PHY. Note the parameter order: freq comes
        /// second, followed by userparm1 and userparm2, before bwcode and the oversampling indices.
        /// </summary>
        public bool Q5_SysTx(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_sysTx((byte)phyid, bandcode, freq, userparm1, userparm2, bwcode, adcosridx, dacosridx, txchmask, rxchmask, concmode, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_SysTx() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Same eight-uint pass-through as Q5_Generic1, routed to q5_generic3. There is no status
        /// out, so only the bool reports the outcome.
        /// </summary>
        public bool Q5_Generic3(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8)
        {
            bool retVal = false;

            try
            {
                retVal = dut.q5_generic3((byte)phyid, userparm1, userparm2, userparm3, userparm4, userparm5, userparm6, userparm7, userparm8);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_Generic3() failed: " + ex.Message);

                return false;
            }        
        }

        /// <summary>
        /// Same pass-through again, routed to q5_generic2. Any meaning of the eight userparm values
        /// is defined by dut, not by this wrapper.
        /// </summary>
        public bool Q5_Generic2(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8)
        {
            bool retVal = false;

            try
            {
                retVal = dut.q5_generic2((byte)phyid, userparm1, userparm2, userparm3, userparm4, userparm5, userparm6, userparm7, userparm8);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_Generic2() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// The order differs from Q5_SysTx: bwcode follows freq, userparm1 and userparm2 come after
        /// concmode, and an extra enablespurmit sits before the channel masks. Arguments copied
        /// between the two methods must be reordered.
        /// </summary>
        public bool Q5_SysRx(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, uint userparm1, uint userparm2, byte enablespurmit, byte txchmask, byte rxchmask, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_sysRx((byte)phyid, bandcode, freq, bwcode, adcosridx, dacosridx, concmode, userparm1, userparm2, enablespurmit, txchmask, rxchmask, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_SysRx() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Each input has a matching Ret out, and all inputs and outs are forwarded to q5_ping in
        /// the same paired order. No phyid is taken.
        /// </summary>
        public bool Q5_Ping(uint ping, byte uvar8, byte[] uarray8, ushort uvar16, ushort[] uarray16, uint uvar32, uint[] uarray32, sbyte var8, sbyte[] array8, short var16, short[] array16, int var32, int[] array32, byte[] data256, byte[] data512, out uint result, out byte uvar8Ret, out byte[] uarray8Ret, out ushort uvar16Ret, out ushort[] uarray16Ret, out uint uvar32Ret, out uint[] uarray32Ret, out sbyte var8Ret, out sbyte[] array8Ret, out short var16Ret, out short[] array16Ret, out int var32Ret, out int[] array32Ret, out byte[] data256Ret, out byte[] data512Ret)
        {
            bool retVal = false;
            result = 0;
            uvar8Ret = 0;
            // These preset sizes, three for the typed arrays and 256 and 512 for the data buffers,
            // are kept only if dut throws before writing the outs. On a normal return dut assigns
            // each out, so callers should use the returned arrays' lengths.
            uarray8Ret = new byte[3];
            uvar16Ret = 0;
            uarray16Ret = new ushort[3];
            uvar32Ret = 0;
            uarray32Ret = new uint[3];
            var8Ret = 0;
            array8Ret = new sbyte[3];
            var16Ret = 0;
            array16Ret = new short[3];
            var32Ret = 0;
            array32Ret = new int[3];
            data256Ret = new byte[256];
            data512Ret = new byte[512];

            try
            {
                retVal = dut.q5_ping(ping, uvar8, uarray8, uvar16, uarray16, uvar32, uarray32, var8, array8, var16, array16, var32, array32, data256, data512, out result, out uvar8Ret, out uarray8Ret, out uvar16Ret, out uarray16Ret, out uvar32Ret, out uarray32Ret, out var8Ret, out array8Ret, out var16Ret, out array16Ret, out var32Ret, out array32Ret, out data256Ret, out data512Ret);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_Ping() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Sets only the RSSI dB-to-dBm offset for one PHY. The same sbyte value is also accepted
        /// by Q5_ChannelSwitch and Q5_BootSeq, which carry it with their other settings.
        /// </summary>
        public bool Q5_RssiDbToDbmOffset(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, sbyte rssidbtodbmoffset, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_rssiDbToDbmOffset((byte)phyid, rssidbtodbmoffset, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_RssiDbToDbmOffset() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Takes no phyid. ping and ping2 are scalars and ping2_data_req is passed by reference;
        /// the reply comes back as result and a uint array.
        /// </summary>
        public bool Q5_Ping2(uint ping, uint ping2, uint[] ping2_data_req, out uint result, out uint[] ping2_data_rsp)
        {
            bool retVal = false;
            result = 0;
            // This preset buffer is only what the caller sees if dut throws before assigning
            // ping2_data_rsp. Otherwise dut's array is returned.
            ping2_data_rsp = new uint[10240]; // DIAG_WLAN_MAX_PING2_SIZE_U32

            try
            {
                retVal = dut.q5_ping2(ping, ping2, ping2_data_req, out result, out ping2_data_rsp);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_Ping2() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// The smallest wrapper here. It forwards only the PHY identifier and returns dut's bool
        /// with a status byte.
        /// </summary>
        public bool Q5_LoadM3(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_loadM3((byte)phyid, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_LoadM3() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Forwards twenty-five values after phyid in declaration order. Many of them, such as the
        /// delays, step sizes and settling times, are adjacent uints, so a misplaced argument
        /// compiles without error. Only a status comes back.
        /// </summary>
        public bool Q5_PdcCal(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte bandcode, byte bwcode, byte p1nstep, byte p1nmax, byte p2nmax, byte calchmask,
byte calcmdid, byte caltxgain, byte calrxgain, byte calcurvefitblocks1, byte calcurvefitblocks2, ushort numofblocks1, ushort numofblocks2, uint fixedgain,
uint pdcdelay1, uint pdcdelay2, uint pdcdelay3, uint calstepsize1, uint calstepsize2, uint rxgainsettlingtime, uint txgainsettlingtime, uint txshiftsettlingtime,
uint calmodesettlingtime, uint loopbacksettlingtime, uint txresiduesettlingtime, out byte status)

        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_pdcCal((byte)phyid, bandcode, bwcode, p1nstep, p1nmax, p2nmax, calchmask, calcmdid, caltxgain, calrxgain, calcurvefitblocks1, calcurvefitblocks2, numofblocks1, numofblocks2, fixedgain, pdcdelay1, pdcdelay2, pdcdelay3, calstepsize1, calstepsize2, rxgainsettlingtime, txgainsettlingtime, txshiftsettlingtime, calmodesettlingtime, loopbacksettlingtime, txresiduesettlingtime, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_PdcCal() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Takes no phyid. cmd, freq and pwr go in, and a status, a measure type and a frequency
        /// come back. All three outs are preset to zero so the exception path can return.
        /// </summary>
        public bool Q5_RdBench(ushort cmd, ushort freq, uint pwr, out byte status, out byte measuretype, out ushort freqRet)
        {
            bool retVal = false;
            status = 0;
            measuretype = 0;
            freqRet = 0;

            try
            {
                retVal = dut.q5_rdBench(cmd, freq, pwr, out status, out measuretype, out freqRet);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_RdBench() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Forwards thirty-three values after phyid to q5_ibfCal exactly in declared order, with no
        /// defaulting or validation. dacgain is the only signed argument among the bytes.
        /// </summary>
        public bool Q5_IbfCal(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte bandcode, byte bwcode, byte concmode, byte txchmask, byte rxchmask, ushort freq, uint userparm1, uint userparm2, uint cur_tbl_idx, uint force_gain_enable, uint mcs, uint nss,

ushort mpdulen, ushort ftpgcount, byte pkttype, byte ldpc, byte stbc, byte gi, byte ampdubit, byte chainmask, byte paprdchmask, sbyte dacgain, byte gainidx, byte rand,

byte payloadword0, byte payloadword1, byte ftpgdatatype, byte payloadsel, byte pktbwcode, byte tpc_glut_idx, byte paprd_type, byte seed, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_ibfCal((byte)phyid, bandcode, bwcode, concmode, txchmask, rxchmask, freq, userparm1, userparm2, cur_tbl_idx, force_gain_enable, mcs, nss, mpdulen, ftpgcount, pkttype, ldpc, stbc, gi, ampdubit, chainmask, paprdchmask, dacgain, gainidx, rand, payloadword0, payloadword1, ftpgdatatype, payloadsel, pktbwcode, tpc_glut_idx, paprd_type, seed, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_IbfCal() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Takes no phyid. An error code and three data words are forwarded, and only a status byte
        /// comes back.
        /// </summary>
        public bool Q5_GenError(uint errorcode, uint errordata1, uint errordata2, uint errordata3, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_genError(errorcode, errordata1, errordata2, errordata3, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_GenError() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Returns a uint result rather than a byte status. psmask is the only input, and no phyid
        /// is taken.
        /// </summary>
        public bool Q5_PsMask(uint psmask, out uint result)
        {
            bool retVal = false;
            result = 0;

            try
            {
                retVal = dut.q5_psMask(psmask, out result);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_PsMask() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Forwards bandwidth code, chain masks, an enable flag, a mode and a revert flag for one
        /// PHY, and returns a status.
        /// </summary>
        public bool Q5_Clpc(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte bwcode, byte txchmask, byte rxchmask, byte lgenable, byte clpcmode, byte cfgrevert, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_clpc((byte)phyid, bwcode, txchmask, rxchmask, lgenable, clpcmode, cfgrevert, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_Clpc() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Forwards a cal command id with bandwidth code and chain masks for one PHY, and returns a
        /// status byte.
        /// </summary>
        public bool Q5_PhyDACCal(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte bwcode, byte txchmask, byte rxchmask, byte calcmdid, out byte status)
        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_phyDACCal((byte)phyid, bwcode, txchmask, rxchmask, calcmdid, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_PhyDACCal() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Every argument passes straight to q5_macTx in declaration order, with no defaulting or
        /// validation. The array inputs (rate masks, per-rate power start, end and step, station
        /// addresses, per-user datarates, powerdbm, fec, dcm and datapattern) are handed over by
        /// reference. Nothing here checks that userentries matches the per-user array lengths.
        /// </summary>
        public bool Q5_MacTx(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte txmode, byte chainmask, byte wlanmode, ushort freq, ushort band_center_freq2, byte bandwidth, byte gi, byte antenna,

byte enani, byte scrambleroff, byte aifsn, byte broadcast, byte agc, byte shortguard, byte dutycycle,

byte npattern, byte phymode, uint flags, uint ir, uint pktsz, ushort numpkts, ushort txpattern, byte clpcmode, byte gainidx, sbyte dacgain, sbyte dacgainend, sbyte dacgainstep, byte paconfig, byte paconfigend, byte paconfigstep, byte dtim, byte dpdmode, byte lotype, byte dynprichan,

         uint[] ratemask, uint[] ratemask11ac, uint ratemaskac160, int[] pwrgainstart, int[] pwrgainend, int[] pwrgainstep,     int[] pwrgainstart11ac, int[] pwrgainend11ac, int[] pwrgainstep11ac,

byte[] bssid, byte[] txstation, byte[] rxstation, ushort txpower, uint startdelay, uint exitdelay,

uint diagtimerinterval, uint diagmask, uint npackets, uint txtime, uint macidmask, uint peeridmask, uint queueidmask, uint packettypemask, uint packetgentimerinterval,

uint packetposttimerinterval, uint npacketsperpeer, uint npacketsperqueue, uint posttoringmask, uint npacketpostloops, uint minpacketdatalen, uint maxpacketdatalen, uint ipchecksum, uint ipttl,

byte nodeid, byte rate, byte forcecal, byte version, uint wifistandard, uint nss, uint userentries, uint[] datarates, uint[] powerdbm, uint[] fec, uint[] dcm,

uint phyresetctrl, ushort ratebitindex, byte[] datapattern, out byte status)

        {
            bool retVal = false;
            status = 0;

            try
            {
                retVal = dut.q5_macTx((byte)phyid, txmode, chainmask, wlanmode, freq, band_center_freq2, bandwidth, gi, antenna, enani, scrambleroff, aifsn, broadcast, agc, shortguard, dutycycle, npattern, phymode, flags, ir, pktsz, numpkts, txpattern, clpcmode, gainidx, dacgain, dacgainend, dacgainstep, paconfig, paconfigend, paconfigstep, dtim, dpdmode, lotype, dynprichan, ratemask, ratemask11ac, ratemaskac160, pwrgainstart, pwrgainend, pwrgainstep,  pwrgainstart11ac, pwrgainend11ac, pwrgainstep11ac, bssid, txstation, rxstation, txpower, startdelay, exitdelay, diagtimerinterval, diagmask, npackets, txtime, macidmask, peeridmask, queueidmask, packettypemask, packetgentimerinterval, packetposttimerinterval, npacketsperpeer, npacketsperqueue, posttoringmask, npacketpostloops, minpacketdatalen, maxpacketdatalen, ipchecksum, ipttl, nodeid, rate, forcecal, version, wifistandard, nss, userentries, datarates, powerdbm, fec, dcm, phyresetctrl, ratebitindex, datapattern, out status);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_MacTx() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Many inputs are echoed back through a matching Ret out, and receive statistics are added
        /// alongside them, such as RSSI, CRC and security error counts, and per-rate counters.
        /// Every out is passed through to dut in the same order as declared.
        /// </summary>
        public bool Q5_MacRx(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyid, byte rxmode, byte chainmask, byte wlanmode, ushort freq, ushort band_center_freq2, byte bandwidth, byte antenna,
byte enani, byte ack, byte broadcast, byte lpl, byte antswitch1, byte antswitch2, ushort spectralscan, ushort noisefloor,

ushort[] regdmn, uint expectedpkts, uint otpwriteflag, uint flags,

                 uint[] ratemask, uint[] ratemask11ac, uint ratemaskac160,

byte[] bssid, byte[] txstation, byte[] rxstation, ushort numpkts, uint nss, uint startdelay, uint exitdelay,

uint diagtimerinterval, uint diagmask, uint rxtime, uint macidmask, uint packettypemask, uint wifistandard, ushort ratebitindex, byte synth, byte nodeid,

                out byte status, out byte rxmodeRet, out byte nodeidRet, out ushort numpktsRet, out ushort freqRet, out byte phymode, out byte opmode, out byte enablepauseunpause, out byte userparm14,  out uint rssiindbm1, out uint crcpackets, out uint secerrpkt, out uint[] ratemaskRet, out uint[] ratemask11acRet, out uint ratemaskac160Ret,

out uint[] ratecnt, out uint[] ratecnt11ac, out uint[] rateshortg, out uint[] rateshortg11ac, out uint startdelayRet, out uint exitdelayRet, out uint diagtimerintervalRet, out uint diagmaskRet, out uint rxtimeRet, out uint macidmaskRet, out uint packettypemaskRet, out uint chanmaxregpower, out uint chanantennamax, out uint chanflags, out uint flagsRet, out ushort band_center_freq2Ret)

        {
            bool retVal = false;
            // Every scalar out is zeroed here so that the catch can return false with all outs
            // definitely assigned.
            status = 0; rxmodeRet = 0; nodeidRet = 0; numpktsRet = 0; freqRet = 0; phymode = 0; opmode = 0; enablepauseunpause = 0; userparm14 = 0; rssiindbm1 = 0; crcpackets = 0; secerrpkt = 0;
            // Preset array sizes of 3, 5, 32, 69, 2 and 5 are only what the caller sees if dut
            // throws before assigning them. On success dut's own arrays replace these, so
            // consumers should index by the returned lengths.
            ratemaskRet = new uint[3]; ratemask11acRet = new uint[5]; ratemaskac160Ret = 0;
            ratecnt = new uint[32]; ratecnt11ac = new uint[69]; rateshortg = new uint[2]; rateshortg11ac = new uint[5]; startdelayRet = 0; exitdelayRet = 0; diagtimerintervalRet = 0; diagmaskRet = 0; rxtimeRet = 0; macidmaskRet = 0; packettypemaskRet = 0; chanmaxregpower = 0; chanantennamax = 0;
            chanflags = 0;  flagsRet = 0; band_center_freq2Ret = 0;

            try
            {
                retVal = dut.q5_macRx((byte)phyid, rxmode, chainmask, wlanmode, freq, band_center_freq2, bandwidth, antenna, enani, ack, broadcast, lpl, antswitch1, antswitch2, spectralscan, noisefloor, regdmn, expectedpkts, otpwriteflag, flags, ratemask, ratemask11ac, ratemaskac160, bssid, txstation, rxstation, numpkts, nss, startdelay, exitdelay, diagtimerinterval, diagmask, rxtime, macidmask, packettypemask, wifistandard, ratebitindex, synth, nodeid, out status, out rxmodeRet, out nodeidRet, out numpktsRet, out freqRet, out phymode, out opmode, out enablepauseunpause, out userparm14,  out rssiindbm1, out crcpackets, out secerrpkt, out ratemaskRet, out ratemask11acRet, out ratemaskac160Ret, out ratecnt, out ratecnt11ac, out rateshortg, out rateshortg11ac, out startdelayRet, out exitdelayRet, out diagtimerintervalRet, out diagmaskRet, out rxtimeRet, out macidmaskRet, out packettypemaskRet, out chanmaxregpower, out chanantennamax,  out chanflags, out flagsRet, out band_center_freq2Ret);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_MacRx() failed: " + ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Takes no phyid and returns a uint result rather than a byte status. The many uint fields
        /// and the two trailing bytes, bandwidth and bwcode, are forwarded in declaration order.
        /// </summary>
        public bool Q5_MacWlanGlobal(uint ratecode, uint mcs, uint nss, uint sifsburstenable, uint keyid, uint keytype, uint packettype, uint mediumtype,

uint guardtypemask, uint txchainmask, uint rxchainmask, uint ng, uint codebook, uint nr, uint swpacketcsummode,

uint rxpcuecodisablemacidmask, uint txpcuecodisablemacidmask, uint pktextension,

uint wlanglobalenable,

byte bandwidth, byte bwcode,





out uint result)

        {
            bool retVal = false;
            // result is zeroed first so the exception path returns with it assigned. A caller
            // getting false after an exception reads 0 unless dut had already set result.
            result = 0;

            try
            {
                retVal = dut.q5_macWlanGlobal(ratecode, mcs, nss, sifsburstenable, keyid, keytype, packettype, mediumtype, guardtypemask, txchainmask, rxchainmask, ng, codebook, nr, swpacketcsummode, rxpcuecodisablemacidmask, txpcuecodisablemacidmask, pktextension, wlanglobalenable, bandwidth, bwcode, out result);
                return retVal;
            }
            catch (Exception ex)
            {
                QTALogMgr.Error("Q5_MacWlanGlobal() failed: " + ex.Message);

                return false;
            }
        }
    }
}
