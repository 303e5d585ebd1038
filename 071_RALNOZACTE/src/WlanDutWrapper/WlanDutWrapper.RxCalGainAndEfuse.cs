/*
 * Exposes test entry points that drive a WLAN device through `dut` for the RxDco and NfCal
 * calibration commands and receive gain control, through `dutReg` for raw register access, and
 * through `dut` again for efuse reads and writes. Most entry points first select the PHY with
 * `dut.SetPhyId` and only then issue the device command, so a failed selection stops the step
 * before any command is sent. Every exception is caught, logged through `QTALogMgr` and turned
 * into a false return rather than propagated. The efuse methods normalise hex text before the
 * device call and check the returned status string. The last method only stores a flag in
 * `WlanTestSharedInfo` for other code to read.
 */
using System;
using System.Collections.Generic;

using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.CTE.WlanDutControl;
using RALNOZA.CTE.WLANTestSuite;

using QMSLPhone = QC.QMSLPhone;
namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {
        /// <summary>
        /// Runs the RxDco command for one PHY and returns the four RF/BB I/Q correction tables
        /// through the out parameters. The enum arguments are cast to uint and passed to
        /// `dut.RxDco` with every other value unchanged, so any validation of the values is left to
        /// that call. The method returns true only when both `SetPhyId` and `RxDco` complete
        /// without throwing.
        /// </summary>
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("dcoGroup", "0", " ", " ", "", "Dco Group sub command")]
        [QTMParameter("freq", "0", " ", " ", "", "Freq")]
        [QTMParameter("bandCode", "0", " ", " ", "", "Band Code")]
        [QTMParameter("bwCode", "0", " ", " ", "", "Bandwidth Code")]
        [QTMParameter("concurMode", "1", " ", " ", "", "Concurrent Mode")]
        [QTMParameter("txMask", "1", " ", " ", "", "TX Mask")]
        [QTMParameter("rxMask", "1", " ", " ", "", "RX Mask")]
        [QTMParameter("bbDcoRange", "0", " ", " ", "", "BB DCO Range")]
        [QTMParameter("rfDcoRange", "0", " ", " ", "", "RF DCO Range")]
        [QTMParameter("initLut", "0", " ", " ", "", "Init LUT")]
        [QTMParameter("rfFirst", "0", " ", " ", "", "RF First")]
        [QTMParameter("numGain", "0", " ", " ", "", "Number of Gain")]
        [QTMParameter("loopbackMode", "0", " ", " ", "", "Loopback Mode")]
        [QTMParameter("bbDcoRangeI", "0", " ", " ", "", "BB DCO Range I")]
        [QTMParameter("bbDcoRangeQ", "0", " ", " ", "", "BB DCO Range Q")]
        [QTMParameter("rfDcoRangeI", "0", " ", " ", "", "RF DCO Range I")]
        [QTMParameter("rfDcoRangeQ", "0", " ", " ", "", "RF DCO Range Q")]
        [QTMParameter("bbOvrdI", "0", " ", " ", "", "BB Override I")]
        [QTMParameter("bbOvrdQ", "0", " ", " ", "", "BB Override Q")]
        [QTMParameter("rfOvrdI", "0", " ", " ", "", "RF Override I")]
        [QTMParameter("rfOvrdQ", "0", " ", " ", "", "RF Override Q")]
        [QTMParameter("bbDcoRange0I", "0", " ", " ", "", "BB DCO Range0 I")]
        [QTMParameter("bbDcoRange0Q", "0", " ", " ", "", "BB DCO Range0 Q")]
        [QTMParameter("rfDcoRange0I", "0", " ", " ", "", "RF DCO Range0 I")]
        [QTMParameter("rfDcoRange0Q", "0", " ", " ", "", "RF DCO Range0 Q")]
        [QTMParameter("depth", "0", " ", " ", "", "Depth")]
        [QTMParameter("rfBit", "0", " ", " ", "", "RF or BB")]
        [QTMParameter("homeChan", "0", " ", " ", "", "Home Channel")]
        [QTMParameter("correctionRfLutI", "0", " ", " ", "", "RF LUT I Correction value")]
        [QTMParameter("correctionRfLutQ", "0", " ", " ", "", "RF LUT Q Correction value")]
        [QTMParameter("correctionBbLutI", "0", " ", " ", "", "BB LUT I Correction value")]
        [QTMParameter("correctionBbLutQ", "0", " ", " ", "", "BB LUT Q Correction value")]
        [QTMParameter("correctionRfLutIo", "0", " ", " ", "", "RF LUT I Correction value", IOType = ParameterIOType.Output)]
        [QTMParameter("correctionRfLutQo", "0", " ", " ", "", "RF LUT Q Correction value", IOType = ParameterIOType.Output)]
        [QTMParameter("correctionBbLutIo", "0", " ", " ", "", "BB LUT I Correction value", IOType = ParameterIOType.Output)]
        [QTMParameter("correctionBbLutQo", "0", " ", " ", "", "BB LUT Q Correction value", IOType = ParameterIOType.Output)]
        [QTMTest]
        public bool WlanRxDco(
            PhyID phyId,
            uint dcoGroup,
            uint freq,
            BAND_CODE bandCode,
            BW_CODE bwCode,
            CONCURRENT_MODE concurMode,
            QMSLPhone.Phone.WLAN_CHAIN_MASK txMask,
            QMSLPhone.Phone.WLAN_CHAIN_MASK rxMask,
            uint bbDcoRange,
            uint rfDcoRange,
            uint initLut,
            uint rfFirst,
            uint numGain,
            uint loopbackMode,
            uint bbDcoRangeI,
            uint bbDcoRangeQ,
            uint rfDcoRangeI,
            uint rfDcoRangeQ,
            uint bbOvrdI,
            uint bbOvrdQ,
            uint rfOvrdI,
            uint rfOvrdQ,
            uint bbDcoRange0I,
            uint bbDcoRange0Q,
            uint rfDcoRange0I,
            uint rfDcoRange0Q,
            uint depth,
            uint rfBit,
            uint homeChan,
            ushort[] correctionRfLutI,
            ushort[] correctionRfLutQ,
            ushort[] correctionBbLutI,
            ushort[] correctionBbLutQ,
            out ushort[] correctionRfLutIo,
            out ushort[] correctionRfLutQo,
            out ushort[] correctionBbLutIo,
            out ushort[] correctionBbLutQo )
        {
            // Each output is set to a zero-filled array of 60 entries because out parameters must
            // be assigned on every path. When `SetPhyId` fails, these zeroed arrays are what the
            // caller receives. On success, the arrays assigned by `dut.RxDco` replace them.
            correctionRfLutIo = new ushort[60];
            correctionRfLutQo = new ushort[60];
            correctionBbLutIo = new ushort[60];
            correctionBbLutQo = new ushort[60];

            // The PHY must be selected before the command is sent. If selection fails, the method
            // logs the error and returns false without sending `RxDco`.
            try
            {
                // Set phy ID first
                dut.SetPhyId(phyId);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Set phyId failed: " + e.Message);
                return false;
            }

            try
            {
                // `bandCode`, `bwCode`, `concurMode` and both chain masks are passed as their
                // underlying uint values, so the enum numbering must match what the device command
                // expects.
                dut.RxDco(phyId, dcoGroup, freq, (uint)bandCode, (uint)bwCode, (uint)concurMode, (uint)txMask, (uint)rxMask, 
                            bbDcoRange, rfDcoRange, initLut, rfFirst, numGain, loopbackMode, bbDcoRangeI, bbDcoRangeQ,
                            rfDcoRangeI, rfDcoRangeQ, bbOvrdI, bbOvrdQ, rfOvrdI, rfOvrdQ, bbDcoRange0I, bbDcoRange0Q,
                            rfDcoRange0I, rfDcoRange0Q, depth, rfBit, homeChan, correctionRfLutI, correctionRfLutQ, correctionBbLutI, correctionBbLutQ,
                            out correctionRfLutIo, out correctionRfLutQo, out correctionBbLutIo, out correctionBbLutQo);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("RxDco failed: " + e.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Runs the NfCal command for one PHY and returns its correction values through
        /// `correctValo`. It uses the same select-then-command pattern as `WlanRxDco`: any
        /// exception from either step is logged and produces false.
        /// </summary>
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("nfGroup", "0", " ", " ", "", "NF Group sub command")]
        [QTMParameter("freq", "0", " ", " ", "", "Freq")]
        [QTMParameter("bandCode", "0", " ", " ", "", "Band Code")]
        [QTMParameter("bwCode", "0", " ", " ", "", "Bandwidth Code")]
        [QTMParameter("concurMode", "1", " ", " ", "", "Concurrent Mode")]
        [QTMParameter("txMask", "1", " ", " ", "", "TX Mask")]
        [QTMParameter("rxMask", "1", " ", " ", "", "RX Mask")]
        [QTMParameter("correctVal", "0", " ", " ", "", "Correction Value")]
        [QTMParameter("correctValo", "0", " ", " ", "", "Correction value", IOType = ParameterIOType.Output)]
        [QTMTest]
        public bool WlanNfCal(
            PhyID phyId,
            uint nfGroup,
            uint freq,
            BAND_CODE bandCode,
            BW_CODE bwCode,
            CONCURRENT_MODE concurMode,
            QMSLPhone.Phone.WLAN_CHAIN_MASK txMask,
            QMSLPhone.Phone.WLAN_CHAIN_MASK rxMask,
            uint[] correctVal,
            out uint[] correctValo)
        {
            // Gives the output a zero-filled 16-entry default. A caller sees this default if
            // `SetPhyId` fails, before `dut.NfCal` can assign its own array.
            correctValo = new uint[16];

            try
            {
                // Set phy ID first
                dut.SetPhyId(phyId);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Set phyId failed: " + e.Message);
                return false;
            }

            try
            {
                // `correctVal` is passed through unchanged, and the enum arguments become uint as
                // in `WlanRxDco`.
                dut.NfCal(phyId, nfGroup, freq, (uint)bandCode, (uint)bwCode, (uint)concurMode, (uint)txMask, (uint)rxMask, correctVal,
                          out correctValo);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("NfCal failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Selects the PHY and then applies the XLNA setting, control mode, band and gain index in
        /// a single `dut.RxGainCtrl` call. It returns false if either step throws.
        /// </summary>
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("xlnaCtrl", "0", " ", " ", "", "XLNA Control")]
        [QTMParameter("gainCtrlMode", "0", " ", " ", "", "Gain Control Mode")]
        [QTMParameter("gainIdx", "0", " ", " ", "", "Gian Index 0 to 255")]       
        [QTMParameter("band", "5", " ", " ", "", "2=2.4GHz, 5=5GHz")]
        [QTMTest]
        public bool WlanRxGainCtrl(PhyID phyId, ONOFF xlnaCtrl, CTRL_MODE gainCtrlMode, BAND_CODE band, uint gainIdx)
        {
            try
            {
                // Set phy ID first
                dut.SetPhyId(phyId);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Set phyId failed: " + e.Message);
                return false;
            }

            try
            {
                // `gainIdx` is forwarded without a range check, so values outside the range named
                // in the parameter text reach the device unchanged.
                dut.RxGainCtrl(phyId, xlnaCtrl, gainCtrlMode,band, gainIdx);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Rx Gain Control failed: " + e.Message);
                return false;
            }
            return true;

        }


        /// <summary>
        /// Sets the receive gain index by writing registers directly through `dutReg`, without
        /// calling `SetPhyId`. Instead, `phyId` chooses which bank of register addresses is
        /// written. Each step reads a register and then writes a value derived from it, or a
        /// constant, in a fixed order.
        /// </summary>
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("gainIdx", "0", " ", " ", "", "Gian Index 0 to 127")]
        [QTMTest]
        public bool WlanIBFRxGainCtrlSetReg(PhyID phyId, byte gainIdx)
        {
            // For IBF
            uint regAddr = 0x5B3230;
            uint regAddrRd;
            uint regVal;
            uint regValRd;
            // Moves the gain index into bit 17 and above. For example, 5 becomes 0xA0000, and the
            // largest byte value 255 becomes 0x1FE0000, which occupies bits 17 to 24.
            uint gainIdxVal = ((uint)gainIdx) << 17;

            QTALogMgr.Debug("WlanIBFRxGainCtrlSetReg--gainIdx:" + gainIdx);
            try
            {

                // Any failure of this first read is logged only at debug level and does not stop
                // the method. The value it reads is not used by the writes that follow.
                dutReg.RegRead(regAddr, out regValRd);

            }
            catch (Exception e)
            {
                QTALogMgr.Debug("OK for 1st. Rx Gain Control failed: " + e.Message);
            }


            try
            {

                // The sequence sets bit 0 of the …8040 register and clears …8048. It then sets bit
                // 0 of …8220 and writes the gain into …8250. Next it forces the top four bits of
                // …80F0 to 0x2 and sets bit 1 of …0068. Finally it sets bit 0 of …8048 and zeroes
                // …8040, so those two registers end in the opposite state from the one they were
                // given at the start.
                if (phyId == PhyID.GLOBAL)
                {
                    regAddrRd = 0x528040;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regValRd = regValRd | (uint)0x1;
                    dutReg.RegWrite(regAddrRd, regValRd);
                    regAddrRd = 0x528048;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regVal = (0x0);
                    dutReg.RegWrite(regAddrRd, regVal);
                    regAddrRd = 0x528220;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regValRd = regValRd | (uint)0x1;
                    dutReg.RegWrite(regAddrRd, regValRd);
                    regAddrRd = 0x528250;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    // Keeps bits 0–15 of the current value and replaces everything above them with
                    // the shifted gain. For example, a read of 0x12345678 with `gainIdx` 5 writes
                    // 0x0000A5678; bit 16 ends up cleared because the shifted index starts at bit
                    // 17.
                    regVal = (regValRd & 0xFFFF) | gainIdxVal;
                    dutReg.RegWrite(regAddrRd, regVal);
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regAddrRd = 0x5280F0;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    // Masking with 0x0FFFFFFF keeps the low 28 bits, and OR-ing 0x20000000 sets
                    // the top nibble to 2. For example, 0xF1234567 becomes 0x21234567.
                    regVal = (regValRd & 0x0FFFFFFF) | 0x20000000;
                    dutReg.RegWrite(regAddrRd, regVal);
                    regAddrRd = 0x480068;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regValRd = regValRd | (uint)0x2;
                    dutReg.RegWrite(regAddrRd, regValRd);
                    regAddrRd = 0x528048;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regValRd = regValRd | (uint)0x1;
                    dutReg.RegWrite(regAddrRd, regValRd);
                    regAddrRd = 0x528040;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regVal = (0x0);
                    dutReg.RegWrite(regAddrRd, regVal);

                }
                else if (phyId == PhyID.A1)
                {
                    // This is the same sequence as the GLOBAL branch with every address raised by
                    // 0x200000. The only difference is that no extra read follows the gain write.
                    regAddrRd = 0x728040;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regValRd = regValRd | (uint)0x1;
                    dutReg.RegWrite(regAddrRd, regValRd);
                    regAddrRd = 0x728048;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regVal = (0x0);
                    dutReg.RegWrite(regAddrRd, regVal);
                    regAddrRd = 0x728220;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regValRd = regValRd | (uint)0x1;
                    dutReg.RegWrite(regAddrRd, regValRd);
                    regAddrRd = 0x728250;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regVal = (regValRd & 0xFFFF) | gainIdxVal;
                    dutReg.RegWrite(regAddrRd, regVal);
                    regAddrRd = 0x7280F0;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regVal = (regValRd & 0x0FFFFFFF) | 0x20000000;
                    dutReg.RegWrite(regAddrRd, regVal);
                    regAddrRd = 0x680068;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regValRd = regValRd | (uint)0x2;
                    dutReg.RegWrite(regAddrRd, regValRd);
                    regAddrRd = 0x728048;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regValRd = regValRd | (uint)0x1;
                    dutReg.RegWrite(regAddrRd, regValRd);
                    regAddrRd = 0x728040;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regVal = (0x0);
                    dutReg.RegWrite(regAddrRd, regVal);

                }
                else if (phyId == PhyID.B)
                {
                    // This is the same sequence again, with addresses raised by 0x400000 from the
                    // GLOBAL bank.
                    regAddrRd = 0x928040;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regValRd = regValRd | (uint)0x1;
                    dutReg.RegWrite(regAddrRd, regValRd);
                    regAddrRd = 0x928048;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regVal = (0x0);
                    dutReg.RegWrite(regAddrRd, regVal);
                    regAddrRd = 0x928220;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regValRd = regValRd | (uint)0x1;
                    dutReg.RegWrite(regAddrRd, regValRd);
                    regAddrRd = 0x928250;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regVal = (regValRd & 0xFFFF) | gainIdxVal;
                    dutReg.RegWrite(regAddrRd, regVal);
                    regAddrRd = 0x9280F0;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regVal = (regValRd & 0x0FFFFFFF) | 0x20000000;
                    dutReg.RegWrite(regAddrRd, regVal);
                    regAddrRd = 0x880068;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regValRd = regValRd | (uint)0x2;
                    dutReg.RegWrite(regAddrRd, regValRd);
                    regAddrRd = 0x928048;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regValRd = regValRd | (uint)0x1;
                    dutReg.RegWrite(regAddrRd, regValRd);
                    regAddrRd = 0x928040;
                    dutReg.RegRead(regAddrRd, out regValRd);
                    regVal = (0x0);
                    dutReg.RegWrite(regAddrRd, regVal);

                }


            }
            catch (Exception e)
            {
                QTALogMgr.Error("Rx Gain Control failed: " + e.Message);
                return false;
            }

            // A `phyId` other than GLOBAL, A1 or B matches no branch, so no register is written,
            // yet the method still reaches this line and returns true.
            return true;

        }

        /// <summary>
        /// Applies two gain settings in turn, `gainIdx` and then `gainIdx + gainIdxPlus`, and
        /// writes a different constant to the same register after each one. This method has no
        /// QTMTest attribute, so it is not registered as a test the way the other entry points are.
        /// </summary>
        public bool WlanRxGainCtrlIBF(PhyID phyId, ONOFF xlnaCtrl, CTRL_MODE gainCtrlMode, BAND_CODE band, uint gainIdx, uint gainIdxPlus)
        {
            // For IBF
            uint regAddr = 0x5B3230;

            try
            {
                // Set phy ID first
                dut.SetPhyId(phyId);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Set phyId failed: " + e.Message);
                return false;
            }

            try
            {
                dut.RxGainCtrl(phyId, xlnaCtrl, gainCtrlMode, band, gainIdx);
                // The order matters here: 0x77E is written after the first gain setting and before
                // the second. If the second `RxGainCtrl` throws, the method returns false and the
                // register keeps 0x77E.
                dutReg.RegWrite(regAddr, 0x77E);

                // The two indices are added without any range check before being passed to the
                // device.
                dut.RxGainCtrl(phyId, xlnaCtrl, gainCtrlMode, band, gainIdx + gainIdxPlus);
                dutReg.RegWrite(regAddr, 0x77F);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Rx Gain Control failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads `numbytes` efuse bytes starting at a hex `offset` and returns them as
        /// hyphen-separated hex text in `efusedata`. The device's status string is returned in
        /// `status`. The method succeeds only when that status is exactly "0" and no exception
        /// occurs.
        /// </summary>
        [QTMParameter("offset", " ", " ", " ", "", "Efuse address to read")]
        [QTMParameter("numBytes", "0", " ", " ", "", "Number of Sequential bytes to read(max of 256)")]
        [QTMParameter("efusedata", " ", " ", " ", "", "Array of EFUSE DATA Bytes")]
        [QTMParameter("status", " ", " ", " ", "", "status")]
        [QTMTest]
        public bool WlanEfuseRead(string offset, short numbytes, out string status, out string efusedata)
        {
            status = " ";
            efusedata = "";
            byte[] tempData = new byte[256];
            
            // Counts above 256 are rejected before the device is touched. Zero and negative counts
            // pass this check and reach `dut.EfuseRead`.
            if (numbytes > 256)
            {
                QTALogMgr.Error("WlanEfuseRead numbytes error: " + numbytes + " is over MAX 256 bytes");
                return false;
            }

            offset = offset.Trim();
            // Strips a leading 0x or 0X after trimming, so the device receives bare hex digits.
            // For example, " 0x1A " becomes "1A".
            if (offset.StartsWith("0x") || offset.StartsWith("0X"))
            {
                offset = offset.Remove(0, 2);
            }

            try
            {
                // The 256-byte array is replaced by whatever `EfuseRead` returns through its out
                // argument. The status check is an exact string comparison, so a value such as
                // "00" counts as a failure.
                dut.EfuseRead(offset, numbytes, out status, out tempData);
                if (status != "0")
                {
                    QTALogMgr.Error("WlanEfuseRead failed with status: " + status);
                    return false;
                }

                // The array is cut or zero-padded to exactly `numbytes` entries. A negative count
                // makes `Resize` throw, which the catch below turns into false.
                System.Array.Resize<byte>(ref tempData, numbytes);
                // Produces uppercase two-digit hex joined by hyphens. For example, the bytes 0x01
                // and 0xA2 become "01-A2".
                efusedata = BitConverter.ToString(tempData);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("EFUSE READ failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes `numbytes` efuse bytes starting at a hex `offset`. The bytes can come as one
        /// colon-separated string or as one string per byte, and each byte is normalised to bare
        /// hex before `dut.EfuseWrite` is called. The method returns false for a count above 256, a
        /// count mismatch in the single-string form, a status that parses to non-zero, or any
        /// exception from the device call.
        /// </summary>
        [QTMParameter("offset", "0", " ", " ", "", "Efuse address to write")]
        [QTMParameter("numBytes", "0", " ", " ", "", "Number of Sequential bytes to write(max of 256)")]
        [QTMParameter("efusedata", " ", " ", " ", "", "Array of EFUSE DATA Bytes")]
        [QTMParameter("status", " ", " ", " ", "", "status")]
        [QTMTest]
        public bool WlanEfuseWrite(string offset, int numbytes, string[] efusedata, out string status)
        {
            status = " ";
            
            if (numbytes > 256)
            {
                QTALogMgr.Error("WlanEfuseWrite numbytes error: " + numbytes + " is over MAX 256 bytes");
                return false;
            }

            offset = offset.Trim();
            if (offset.StartsWith("0x") || offset.StartsWith("0X"))
            {
                offset = offset.Remove(0, 2);
            }

            // A single element is treated as a colon-separated list, and its length must equal
            // `numbytes`. For example, ["0x12:34:0xAB"] with `numbytes` 3 becomes
            // ["0x12","34","0xAB"]; the same input with `numbytes` 2 is rejected.
            if (efusedata.Length == 1)
            {
                efusedata = efusedata[0].Split(new char[] { ':' });
                if (efusedata.Length != numbytes)
                {
                    QTALogMgr.Error("EFUSE WRITE failed: numBytes does not match efusedata length");
                    return false;
                }
            }

            // With several elements, no length check is made and this resize keeps only the first
            // `numbytes` entries. When the array already has exactly `numbytes` elements, `Resize`
            // keeps the same array, so the loop below rewrites the caller's own strings.
            System.Array.Resize<string>(ref efusedata, numbytes);

            // Trims each entry and strips any 0x or 0X prefix. After this step the earlier example
            // holds ["12","34","AB"].
            for (int i = 0; i < numbytes; i++)
            {
                efusedata[i] = efusedata[i].Trim();
                if (efusedata[i].StartsWith("0x") || efusedata[i].StartsWith("0X"))
                {
                    efusedata[i] = efusedata[i].Remove(0, 2);
                }
            }
                      
            try
            {
                dut.EfuseWrite(offset, numbytes, efusedata, out status);
                // The status is parsed as a number, unlike the string comparison in
                // `WlanEfuseRead`, so "00" counts as success. Non-numeric text throws a
                // FormatException, which the catch turns into false.
                if (Convert.ToInt32(status) != 0)
                {
                    QTALogMgr.Error("eFuseWrite failed : " + status);
                    return false;
                }
            }
            catch (Exception e)
            {
                QTALogMgr.Error("EFUSE WRITE failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only stores the single-port choice in the shared `Vst165SinglePort` flag. Nothing else
        /// happens here, and the setting affects only code that later reads that flag.
        /// </summary>
        [QTMParameter("singlePort", "True", " ", " ", "", "165MHz VXT single port or 2 ports")]
        [QTMTest]
        public void WlanSetVxt165Port(bool singlePort)
        {
            WlanTestSharedInfo.Vst165SinglePort = singlePort;
        }

    }
}
