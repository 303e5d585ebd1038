/*
 * Sends WLAN calibration, capture, playback, regulatory-power and OTP commands to the device
 * through the shared `Phone.PhoneInstance`. Every method follows the same order: it opens a TLV2
 * command with `FTM_WLAN_TLV2_Create(opcode)`, adds named parameters, and closes it with
 * `FTM_WLAN_TLV2_Complete`; response parameters are read only after that. Scalar values go through
 * the class's `tlv2AddRspParam` helper as decimal strings. Table and sample data go as raw byte
 * blocks, either through that helper or directly through `FTM_WLAN_TLV2_AddParam` with an
 * ASCII-encoded name. Most of the logic is in the ADC capture path, which unpacks a bit-packed
 * dump into signed I/Q sample arrays per chain, using a layout chosen by capture mode and chain
 * mask.
 */
using System;
using System.IO;

using RALNOZA.TestResource;
using QC.QMSLPhone;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        #region IWlanTxCal Members

        /// <summary>
        /// Runs two commands in sequence: a capture setup (opcode 159) and a dump request (opcode
        /// 182). It then decodes the returned `dumpData` bytes into four 1024-entry sample arrays.
        /// It returns false only when `SetPhyId` throws; every other path, including an
        /// unrecognised capture mode, returns true.
        /// </summary>
        public override bool AdcCapture(PhyID phyId, Phone.WLAN_CHAIN_MASK chainMask, CaptureMode captureMode, TriggerMode trigMode, out int[] I_CH0, out int[] I_CH1, out int[] Q_CH0, out int[] Q_CH1, DumpOption dumpOption)
        {
            Phone phone = Phone.PhoneInstance;
            string iNum;

            byte[] outBuf = new byte[4096];
            // Scratch arrays that hold each decoded sample before it is copied to an output. `n`
            // reaches at most 2047 (512 groups of four samples), so 2048 entries are enough.
            int[] i = new int[2048];
            uint[] u = new uint[2048];

            // All four outputs are allocated and zero-filled before anything else, so they are
            // valid even on the early false return. Any entry that the selected mode does not
            // write stays 0.
            I_CH0 = new int[1024];
            I_CH1 = new int[1024];
            Q_CH0 = new int[1024];
            Q_CH1 = new int[1024];

            try
            {
                // The physical interface is chosen by a separate call before the capture commands
                // are built. It is not passed as a capture parameter.
                SetPhyId(phyId);
            }
            catch (Exception err)
            {
                // The failure is logged and reported as false. The outputs are left as the
                // zero-filled arrays allocated above.
                QTALogMgr.Error("Set phyId failed: " + err.Message);
                return false;
            }

            // configure ADC capture
            phone.FTM_WLAN_TLV2_Create(159);

            // Enum values are cast to `uint` and sent as decimal text. For example, a chain mask
            // of 2 is sent as "2".
            iNum = Convert.ToString((uint)chainMask);
            tlv2AddRspParam("chainMask", iNum);

            iNum = Convert.ToString((uint)captureMode);
            tlv2AddRspParam("captureMode", iNum);

            iNum = Convert.ToString((uint)trigMode);
            tlv2AddRspParam("trigMode", iNum);

            // The setup command must be completed before the dump command is opened. The two
            // commands are never interleaved.
            phone.FTM_WLAN_TLV2_Complete();

            // capture ADC data
            phone.FTM_WLAN_TLV2_Create(182);

            iNum = Convert.ToString((uint)dumpOption);
            tlv2AddRspParam("dumpOption", iNum);

            phone.FTM_WLAN_TLV2_Complete();

            // `outBuf` is replaced by whatever the response holds, so its length comes from the
            // device rather than from the 4096-byte allocation above. The decoders read up to
            // index 4092 (Mode5_Compression) or 4090 (other modes). A shorter dump throws
            // `IndexOutOfRangeException`, which this method does not catch.
            outBuf = tlv2GetRspParamRaw("dumpData");
            // Every decoder walks `m` = 0, 8, 16, … 4088, which is 512 groups of 8 bytes. It reads
            // only the leading 5 or 3 bytes of each group; the remaining bytes of each group are
            // skipped.
            switch (captureMode)
            {
                // Five bytes (40 bits) hold four 10-bit samples, taken LSB-first, in the order I,
                // Q, I, Q. So each group yields two I/Q pairs.
                case CaptureMode.Mode5_Compression:
                    int m = 0, n = 0, p = 0;
                    while (m < 4089)
                    {
                        // Sample 0 is the whole of byte m plus bits 0–1 of byte m+1 as bits 8–9.
                        // For example, 0xFF and 0x03 give 0x3FF = 1023.
                        u[n] = (ushort)(outBuf[m] & 0xff);
                        u[n] |= (ushort)((outBuf[m + 1] & 0x03) << 8);
                        i[n] = (short)u[n];
                        // Two's-complement style conversion of the 10-bit value. Values above 512
                        // have 1024 subtracted, so 1023 becomes -1 and 513 becomes -511. A value
                        // of 512 itself is kept as +512.
                        if (i[n] > 512)
                        {
                            i[n] = i[n] - 1024;
                        }
                        // Only chain mask 1 (chain 0) or 2 (chain 1) stores samples in this mode.
                        // Any other mask still decodes the samples but stores nothing, so all
                        // outputs stay zero.
                        if (chainMask == (Phone.WLAN_CHAIN_MASK)1)
                        {
                            I_CH0[p] = i[n];
                        }
                        else if (chainMask == (Phone.WLAN_CHAIN_MASK)2)
                        {
                            I_CH1[p] = i[n];
                        }

                        // Sample 1 is bits 2–7 of byte m+1 (6 bits) with bits 0–3 of byte m+2
                        // placed above them at bit 6.
                        u[n + 1] = (ushort)((outBuf[m + 1] >> 2) & 0x3f);
                        u[n + 1] |= (ushort)((outBuf[m + 2] & 0xf) << 6);
                        i[n + 1] = (short)u[n + 1];
                        if (i[n + 1] > 512)
                        {
                            i[n + 1] = i[n + 1] - 1024;
                        }
                        if (chainMask == (Phone.WLAN_CHAIN_MASK)1)
                        {
                            Q_CH0[p] = i[n + 1];
                        }
                        else if (chainMask == (Phone.WLAN_CHAIN_MASK)2)
                        {
                            Q_CH1[p] = i[n + 1];
                        }

                        // Sample 2 is the top 4 bits of byte m+2 with the low 6 bits of byte m+3
                        // placed above them at bit 4.
                        u[n + 2] = (ushort)((outBuf[m + 2] >> 4) & 0xf);
                        u[n + 2] |= (ushort)((outBuf[m + 3] & 0x3f) << 4);
                        i[n + 2] = (short)u[n + 2];
                        if (i[n + 2] > 512)
                        {
                            i[n + 2] = i[n + 2] - 1024;
                        }
                        if (chainMask == (Phone.WLAN_CHAIN_MASK)1)
                        {
                            I_CH0[p + 1] = i[n + 2];
                        }
                        else if (chainMask == (Phone.WLAN_CHAIN_MASK)2)
                        {
                            I_CH1[p + 1] = i[n + 2];
                        }

                        // Sample 3 is the top 2 bits of byte m+3 with the whole of byte m+4 placed
                        // above them at bit 2. This completes the 40 bits.
                        u[n + 3] = (ushort)((outBuf[m + 3] >> 6) & 0x3);
                        u[n + 3] |= (ushort)((outBuf[m + 4] & 0xff) << 2);
                        i[n + 3] = (short)u[n + 3];
                        if (i[n + 3] > 512)
                        {
                            i[n + 3] = i[n + 3] - 1024;
                        }
                        if (chainMask == (Phone.WLAN_CHAIN_MASK)1)
                        {
                            Q_CH0[p + 1] = i[n + 3];
                        }
                        else if (chainMask == (Phone.WLAN_CHAIN_MASK)2)
                        {
                            Q_CH1[p + 1] = i[n + 3];
                        }

                        m = m + 8;
                        n = n + 4;
                        p = p + 2;
                    }
                    // After 512 groups `n` equals 2048, so this resize keeps the scratch array's
                    // length unchanged.
                    Array.Resize<int>(ref i, n);
                    break;
                case CaptureMode.Mode5_NoCompression:
                    // Mask 3 means both chains arrive in one stream. Three bytes (24 bits) hold
                    // four 6-bit samples, one for each of I_CH0, Q_CH0, I_CH1 and Q_CH1.
                    if (chainMask == (Phone.WLAN_CHAIN_MASK)3)
                    {
                        m = 0;
                        n = 0;
                        p = 0;
                        while (m < 4089)
                        {
                            // Sample 0 is bits 0–5 of byte m. For example, 0x3F gives 63, which
                            // the sign step below turns into -1.
                            u[n] = (ushort)(outBuf[m] & 0x3f);
                            i[n] = (short)u[n];
                            // The 6-bit sign conversion subtracts 64 from values above 32. So 33
                            // becomes -31 and 63 becomes -1, while 32 stays +32.
                            if (i[n] > 32)
                            {
                                i[n] = i[n] - 64;
                            }
                            I_CH0[p] = i[n];

                            // Sample 1 is the top 2 bits of byte m with bits 0–3 of byte m+1
                            // placed above them at bit 2. In Mode5 this sample is Q of chain 0.
                            u[n + 1] = (ushort)((outBuf[m] >> 6) & 0x3);
                            u[n + 1] |= (ushort)((outBuf[m + 1] & 0xf) << 2);
                            i[n + 1] = (short)u[n + 1];
                            if (i[n + 1] > 32)
                            {
                                i[n + 1] = i[n + 1] - 64;
                            }
                            Q_CH0[p] = i[n + 1];

                            u[n + 2] = (ushort)((outBuf[m + 1] >> 4) & 0xf);
                            u[n + 2] |= (ushort)((outBuf[m + 2] & 0x3) << 4);
                            i[n + 2] = (short)u[n + 2];
                            if (i[n + 2] > 32)
                            {
                                i[n + 2] = i[n + 2] - 64;
                            }
                            I_CH1[p] = i[n + 2];

                            // Sample 3 is the top 6 bits of byte m+2. In Mode5 this sample is Q of
                            // chain 1.
                            u[n + 3] = (ushort)((outBuf[m + 2] >> 2) & 0x3f);
                            i[n + 3] = (short)u[n + 3];
                            if (i[n + 3] > 32)
                            {
                                i[n + 3] = i[n + 3] - 64;
                            }
                            Q_CH1[p] = i[n + 3];

                            m = m + 8;
                            n = n + 4;
                            // `p` advances by one sample per group, so only entries 0–511 of each
                            // output are written. Entries 512–1023 remain zero.
                            p = p + 1;
                        }
                        Array.Resize<int>(ref i, n);
                    }
                    else
                    {
                        m = 0;
                        n = 0;
                        p = 0;
                        while (m < 4089)
                        {
                            u[n] = (ushort)(outBuf[m] & 0xff);
                            u[n] |= (ushort)((outBuf[m + 1] & 0x03) << 8);
                            i[n] = (short)u[n];
                            if (i[n] > 512)
                            {
                                i[n] = i[n] - 1024;
                            }
                            if (chainMask == (Phone.WLAN_CHAIN_MASK)1)
                            {
                                I_CH0[p] = i[n];
                            }
                            else if (chainMask == (Phone.WLAN_CHAIN_MASK)2)
                            {
                                I_CH1[p] = i[n];
                            }

                            u[n + 1] = (ushort)((outBuf[m + 1] >> 2) & 0x3f);
                            u[n + 1] |= (ushort)((outBuf[m + 2] & 0xf) << 6);
                            i[n + 1] = (short)u[n + 1];
                            if (i[n + 1] > 512)
                            {
                                i[n + 1] = i[n + 1] - 1024;
                            }
                            if (chainMask == (Phone.WLAN_CHAIN_MASK)1)
                            {
                                Q_CH0[p] = i[n + 1];
                            }
                            else if (chainMask == (Phone.WLAN_CHAIN_MASK)2)
                            {
                                Q_CH1[p] = i[n + 1];
                            }

                            m = m + 8;
                            n = n + 2;
                            p = p + 1;
                        }
                        Array.Resize<int>(ref i, n);
                    }
                    break;
                case CaptureMode.Mode2_NoCompression:
                    if (chainMask == (Phone.WLAN_CHAIN_MASK)3)
                    {
                        m = 0;
                        n = 0;
                        p = 0;
                        while (m < 4089)
                        {
                            u[n] = (ushort)(outBuf[m] & 0x3f);
                            i[n] = (short)u[n];
                            if (i[n] > 32)
                            {
                                i[n] = i[n] - 64;
                            }
                            I_CH0[p] = i[n];

                            u[n + 1] = (ushort)((outBuf[m] >> 6) & 0x3);
                            u[n + 1] |= (ushort)((outBuf[m + 1] & 0xf) << 2);
                            i[n + 1] = (short)u[n + 1];
                            if (i[n + 1] > 32)
                            {
                                i[n + 1] = i[n + 1] - 64;
                            }
                            I_CH1[p] = i[n + 1];

                            u[n + 2] = (ushort)((outBuf[m + 1] >> 4) & 0xf);
                            u[n + 2] |= (ushort)((outBuf[m + 2] & 0x3) << 4);
                            i[n + 2] = (short)u[n + 2];
                            if (i[n + 2] > 32)
                            {
                                i[n + 2] = i[n + 2] - 64;
                            }
                            Q_CH0[p] = i[n + 2];

                            u[n + 3] = (ushort)((outBuf[m + 2] >> 2) & 0x3f);
                            i[n + 3] = (short)u[n + 3];
                            if (i[n + 3] > 32)
                            {
                                i[n + 3] = i[n + 3] - 64;
                            }
                            Q_CH1[p] = i[n + 3];

                            m = m + 8;
                            n = n + 4;
                            p = p + 1;
                        }
                        Array.Resize<int>(ref i, n);
                    }
                    else
                    {
                        m = 0;
                        n = 0;
                        p = 0;
                        while (m < 4089)
                        {
                            // Sample 0 is byte m plus the low 4 bits of byte m+1 as bits 8–11. For
                            // example, 0xFF and 0x0F give 4095.
                            u[n] = (ushort)(outBuf[m] & 0xff);
                            u[n] |= (ushort)((outBuf[m + 1] & 0xf) << 8);
                            i[n] = (short)u[n];
                            // The 12-bit sign conversion subtracts 4096 from values above 2048. So
                            // 4095 becomes -1 and 2049 becomes -2047, while 2048 stays +2048.
                            if (i[n] > 2048)
                            {
                                i[n] = i[n] - 4096;
                            }
                            if (chainMask == (Phone.WLAN_CHAIN_MASK)1)
                            {
                                I_CH0[p] = i[n];
                            }
                            else if (chainMask == (Phone.WLAN_CHAIN_MASK)2)
                            {
                                I_CH1[p] = i[n];
                            }

                            // Sample 1 is the top 4 bits of byte m+1 with the whole of byte m+2
                            // placed above them at bit 4.
                            u[n + 1] = (ushort)((outBuf[m + 1] >> 4) & 0xf);
                            u[n + 1] |= (ushort)((outBuf[m + 2] & 0xff) << 4);
                            i[n + 1] = (short)u[n + 1];
                            if (i[n + 1] > 2048)
                            {
                                i[n + 1] = i[n + 1] - 4096;
                            }
                            if (chainMask == (Phone.WLAN_CHAIN_MASK)1)
                            {
                                Q_CH0[p] = i[n + 1];
                            }
                            else if (chainMask == (Phone.WLAN_CHAIN_MASK)2)
                            {
                                Q_CH1[p] = i[n + 1];
                            }

                            m = m + 8;
                            n = n + 2;
                            p = p + 1;
                        }
                        Array.Resize<int>(ref i, n);
                    }
                    break;
                // Mode3 decodes exactly like Mode2 in both branches: 6-bit samples ordered I_CH0,
                // I_CH1, Q_CH0, Q_CH1 for mask 3, and 12-bit I/Q pairs otherwise.
                case CaptureMode.Mode3_NoCompression:
                    if (chainMask == (Phone.WLAN_CHAIN_MASK)3)
                    {
                        m = 0;
                        n = 0;
                        p = 0;
                        while (m < 4089)
                        {
                            u[n] = (ushort)(outBuf[m] & 0x3f);
                            i[n] = (short)u[n];
                            if (i[n] > 32)
                            {
                                i[n] = i[n] - 64;
                            }
                            I_CH0[p] = i[n];

                            u[n + 1] = (ushort)((outBuf[m] >> 6) & 0x3);
                            u[n + 1] |= (ushort)((outBuf[m + 1] & 0xf) << 2);
                            i[n + 1] = (short)u[n + 1];
                            if (i[n + 1] > 32)
                            {
                                i[n + 1] = i[n + 1] - 64;
                            }
                            I_CH1[p] = i[n + 1];

                            u[n + 2] = (ushort)((outBuf[m + 1] >> 4) & 0xf);
                            u[n + 2] |= (ushort)((outBuf[m + 2] & 0x3) << 4);
                            i[n + 2] = (short)u[n + 2];
                            if (i[n + 2] > 32)
                            {
                                i[n + 2] = i[n + 2] - 64;
                            }
                            Q_CH0[p] = i[n + 2];

                            u[n + 3] = (ushort)((outBuf[m + 2] >> 2) & 0x3f);
                            i[n + 3] = (short)u[n + 3];
                            if (i[n + 3] > 32)
                            {
                                i[n + 3] = i[n + 3] - 64;
                            }
                            Q_CH1[p] = i[n + 3];

                            m = m + 8;
                            n = n + 4;
                            p = p + 1;
                        }
                        Array.Resize<int>(ref i, n);
                    }
                    else
                    {
                        m = 0;
                        n = 0;
                        p = 0;
                        while (m < 4089)
                        {
                            u[n] = (ushort)(outBuf[m] & 0xff);
                            u[n] |= (ushort)((outBuf[m + 1] & 0xf) << 8);
                            i[n] = (short)u[n];
                            if (i[n] > 2048)
                            {
                                i[n] = i[n] - 4096;
                            }
                            if (chainMask == (Phone.WLAN_CHAIN_MASK)1)
                            {
                                I_CH0[p] = i[n];
                            }
                            else if (chainMask == (Phone.WLAN_CHAIN_MASK)2)
                            {
                                I_CH1[p] = i[n];
                            }

                            u[n + 1] = (ushort)((outBuf[m + 1] >> 4) & 0xf);
                            u[n + 1] |= (ushort)((outBuf[m + 2] & 0xff) << 4);
                            i[n + 1] = (short)u[n + 1];
                            if (i[n + 1] > 2048)
                            {
                                i[n + 1] = i[n + 1] - 4096;
                            }
                            if (chainMask == (Phone.WLAN_CHAIN_MASK)1)
                            {
                                Q_CH0[p] = i[n + 1];
                            }
                            else if (chainMask == (Phone.WLAN_CHAIN_MASK)2)
                            {
                                Q_CH1[p] = i[n + 1];
                            }

                            m = m + 8;
                            n = n + 2;
                            p = p + 1;
                        }
                        Array.Resize<int>(ref i, n);
                    }
                    break;
                // Any other capture mode still sends both commands but decodes nothing. The caller
                // receives four all-zero arrays and a true result.
                default: break;
            }
            return true;
        }


        /// <summary>
        /// Loads up to 3072 bytes of waveform samples from a file. It sends them with the playback
        /// settings in one command (opcode 184) and reads no response.
        /// </summary>
        public override bool DacPlayback(PhyID phyId, uint chainMask, PlaybackMode playbackMode, PlaybackOptions playbackOption, string waveformFile, uint radarOnLen, uint radarOffLen, uint playbackCount)
        {
            Phone phone = Phone.PhoneInstance;
            string iNum;

            byte[] smpTone = new byte[3072];
            // The file is opened outside the try block. A missing or locked file therefore throws
            // out of this method instead of returning false.
            FileStream sampleFile = File.Open(waveformFile, FileMode.Open);
            try
            {
                // `ReadBytes` returns at most 3072 bytes and fewer if the file is shorter. Any
                // replacement here must keep the resulting array's length in mind when it is sent
                // below.
                smpTone = new BinaryReader(sampleFile).ReadBytes(3072);
                sampleFile.Close();
            }
            catch (Exception err)
            {
                // Read errors are logged, and false is returned before any command is built.
                QTALogMgr.Error(err.Message);
                return false;
            }

            // start DAC playback
            phone.FTM_WLAN_TLV2_Create(184);

            // Unlike the capture path, the chain mask here is a plain `uint` and is sent unchanged
            // as decimal text.
            iNum = Convert.ToString(chainMask);
            tlv2AddRspParam("chainMask", iNum);

            iNum = Convert.ToString((uint)playbackMode);
            tlv2AddRspParam("playbackMode", iNum);

            iNum = Convert.ToString((uint)playbackOption);
            tlv2AddRspParam("playbackOpt", iNum);

            iNum = Convert.ToString(radarOnLen);
            tlv2AddRspParam("RadarOnLen", iNum);

            iNum = Convert.ToString(radarOffLen);
            tlv2AddRspParam("RadarOfLen", iNum);

            iNum = Convert.ToString(playbackCount);
            tlv2AddRspParam("playbackCount", iNum);

            // The sample block is attached after all scalar settings, as a binary parameter with a
            // stated length of 3072 bytes.
            tlv2AddRspParam("data", smpTone, 3072);

            phone.FTM_WLAN_TLV2_Complete();

            // The result reflects only the file read. Nothing from the device response is checked.
            return true;
        }

        #endregion // IWlanTxCal Members

        #region IWlanRxCal Members
        /// <summary>
        /// Sends a DC-offset calibration command (opcode 167) with 28 scalar settings and four
        /// 60-entry input tables. After completion, it reads four 60-entry tables back from the
        /// response. It always returns true.
        /// </summary>
        public override bool RxDco(PhyID phyId, uint dcoGroup, uint freq, uint bandCode, uint bwCode, uint concurMode, uint txMask, uint rxMask, uint bbDcoRange, uint rfDcoRange, uint initLut, uint rfFirst, uint numGain, uint loopbackMode, uint bbDcoRangeI, uint bbDcoRangeQ, uint rfDcoRangeI, uint rfDcoRangeQ, uint bbOvrdI, uint bbOvrdQ, uint rfOvrdI, uint rfOvrdQ, uint bbDcoRange0I, uint bbDcoRange0Q, uint rfDcoRange0I, uint rfDcoRange0Q, uint depth, uint rfBit, uint homeChan, ushort[] correctionRfLutI, ushort[] correctionRfLutQ, ushort[] correctionBbLutI, ushort[] correctionBbLutQ, out ushort[] correctionRfLutIo, out ushort[] correctionRfLutQo, out ushort[] correctionBbLutIo, out ushort[] correctionBbLutQo)
        {
            Phone phone = Phone.PhoneInstance;

            byte[] paramNameBytes = new byte[32];
            string iNum;
            // Each output holds 60 `ushort` values, which is 120 bytes. This matches the byte
            // count copied into it from the response.
            correctionRfLutIo = new ushort[60];
            correctionRfLutQo = new ushort[60];
            correctionBbLutIo = new ushort[60];
            correctionBbLutQo = new ushort[60];

            phone.FTM_WLAN_TLV2_Create(167);

            // `phyId` travels as a command parameter here instead of being applied through
            // `SetPhyId`.
            iNum = Convert.ToString((uint)phyId);
            tlv2AddRspParam("phyId", iNum);

            iNum = Convert.ToString(dcoGroup);
            tlv2AddRspParam("dcoGroup", iNum);

            iNum = Convert.ToString(freq);
            tlv2AddRspParam("freq", iNum);

            iNum = Convert.ToString(bandCode);
            tlv2AddRspParam("bandCode", iNum);

            iNum = Convert.ToString(bwCode);
            tlv2AddRspParam("bwCode", iNum);

            iNum = Convert.ToString(concurMode);
            tlv2AddRspParam("concurMode", iNum);

            iNum = Convert.ToString(txMask);
            tlv2AddRspParam("txMask", iNum);

            iNum = Convert.ToString(rxMask);
            tlv2AddRspParam("rxMask", iNum);

            iNum = Convert.ToString(bbDcoRange);
            tlv2AddRspParam("bbDcoRange", iNum);

            iNum = Convert.ToString(rfDcoRange);
            tlv2AddRspParam("rfDcoRange", iNum);

            iNum = Convert.ToString(initLut);
            tlv2AddRspParam("initLut", iNum);

            iNum = Convert.ToString(rfFirst);
            tlv2AddRspParam("rfFirst", iNum);

            iNum = Convert.ToString(numGain);
            tlv2AddRspParam("numGain", iNum);

            iNum = Convert.ToString(loopbackMode);
            tlv2AddRspParam("loopbackMode", iNum);

            iNum = Convert.ToString(bbDcoRangeI);
            tlv2AddRspParam("bbDcoRangeI", iNum);

            iNum = Convert.ToString(bbDcoRangeQ);
            tlv2AddRspParam("bbDcoRangeQ", iNum);

            iNum = Convert.ToString(rfDcoRangeI);
            tlv2AddRspParam("rfDcoRangeI", iNum);

            iNum = Convert.ToString(rfDcoRangeQ);
            tlv2AddRspParam("rfDcoRangeQ", iNum);

            iNum = Convert.ToString(bbOvrdI);
            tlv2AddRspParam("bbOvrdI", iNum);

            iNum = Convert.ToString(bbOvrdQ);
            tlv2AddRspParam("bbOvrdQ", iNum);

            iNum = Convert.ToString(rfOvrdI);
            tlv2AddRspParam("rfOvrdI", iNum);

            iNum = Convert.ToString(rfOvrdQ);
            tlv2AddRspParam("rfOvrdQ", iNum);

            iNum = Convert.ToString(bbDcoRange0I);
            tlv2AddRspParam("bbDcoRange0I", iNum);

            iNum = Convert.ToString(bbDcoRange0Q);
            tlv2AddRspParam("bbDcoRange0Q", iNum);

            iNum = Convert.ToString(rfDcoRange0I);
            tlv2AddRspParam("rfDcoRange0I", iNum);

            iNum = Convert.ToString(rfDcoRange0Q);
            tlv2AddRspParam("rfDcoRange0Q", iNum);

            iNum = Convert.ToString(depth);
            tlv2AddRspParam("depth", iNum);

            iNum = Convert.ToString(rfBit);
            tlv2AddRspParam("rfBit", iNum);

            iNum = Convert.ToString(homeChan);
            tlv2AddRspParam("homeChan", iNum);

            // corrections
            byte[] smpTone = new byte[120];

            // `Buffer.BlockCopy` counts bytes, so 120 bytes are 60 `ushort` entries. Each input
            // table must have at least 60 elements, or `BlockCopy` throws `ArgumentException`. The
            // same 120-byte buffer is refilled completely before each `AddParam` call.
            paramNameBytes = System.Text.Encoding.ASCII.GetBytes("correctionRfLutI");
            System.Buffer.BlockCopy(correctionRfLutI, 0, smpTone, 0, 120);
            // This path passes the name as ASCII bytes straight to the phone API instead of going
            // through the string helper used for the scalar values.
            phone.FTM_WLAN_TLV2_AddParam(paramNameBytes, smpTone);
            
            paramNameBytes = System.Text.Encoding.ASCII.GetBytes("correctionRfLutQ");
            System.Buffer.BlockCopy(correctionRfLutQ, 0, smpTone, 0, 120);
            phone.FTM_WLAN_TLV2_AddParam(paramNameBytes, smpTone);
            
            paramNameBytes = System.Text.Encoding.ASCII.GetBytes("correctionBbLutI");
            System.Buffer.BlockCopy(correctionBbLutI, 0, smpTone, 0, 120);
            phone.FTM_WLAN_TLV2_AddParam(paramNameBytes, smpTone);
            
            paramNameBytes = System.Text.Encoding.ASCII.GetBytes("correctionBbLutQ");
            System.Buffer.BlockCopy(correctionBbLutQ, 0, smpTone, 0, 120);
            phone.FTM_WLAN_TLV2_AddParam(paramNameBytes, smpTone);

            // The command must be completed before any response parameter can be read back below.
            phone.FTM_WLAN_TLV2_Complete();

            // read corrections dump
            byte[] tmpcorallbytes = new byte[1024];

            // The 1024-byte buffer is zeroed before each read, so only what the current read
            // leaves in it reaches the output table.
            System.Array.Clear(tmpcorallbytes, 0, tmpcorallbytes.Length);
            paramNameBytes = System.Text.Encoding.ASCII.GetBytes("correctionRfLutI");
            phone.FTM_WLAN_TLV2_GetRspParam(paramNameBytes, tmpcorallbytes);
            // Only the first 120 bytes of the response buffer are kept. They become the 60 entries
            // of the matching output table.
            System.Buffer.BlockCopy(tmpcorallbytes, 0, correctionRfLutIo, 0, 120);

            System.Array.Clear(tmpcorallbytes, 0, tmpcorallbytes.Length);
            paramNameBytes = System.Text.Encoding.ASCII.GetBytes("correctionRfLutQ");
            phone.FTM_WLAN_TLV2_GetRspParam(paramNameBytes, tmpcorallbytes);
            System.Buffer.BlockCopy(tmpcorallbytes, 0, correctionRfLutQo, 0, 120);

            System.Array.Clear(tmpcorallbytes, 0, tmpcorallbytes.Length);
            paramNameBytes = System.Text.Encoding.ASCII.GetBytes("correctionBbLutI");
            phone.FTM_WLAN_TLV2_GetRspParam(paramNameBytes, tmpcorallbytes);
            System.Buffer.BlockCopy(tmpcorallbytes, 0, correctionBbLutIo, 0, 120);

            System.Array.Clear(tmpcorallbytes, 0, tmpcorallbytes.Length);
            paramNameBytes = System.Text.Encoding.ASCII.GetBytes("correctionBbLutQ");
            phone.FTM_WLAN_TLV2_GetRspParam(paramNameBytes, tmpcorallbytes);
            System.Buffer.BlockCopy(tmpcorallbytes, 0, correctionBbLutQo, 0, 120);

            return true;
        }
        /// <summary>
        /// Sends a noise-floor calibration command (opcode 188) with eight scalar settings and a
        /// 16-entry correction table. After completion, it reads 16 values back. It always returns
        /// true.
        /// </summary>
        public override bool NfCal(PhyID phyId, uint nfGroup, uint freq, uint bandCode, uint bwCode, uint concurMode, uint txMask, uint rxMask, uint[] correctVal, out uint[] correctValo)
        {
            Phone phone = Phone.PhoneInstance;
            // The output holds 16 `uint` values, which is 64 bytes, matching the byte count copied
            // from the response.
            correctValo = new uint[16];

            byte[] paramNameBytes = new byte[32];
            string iNum;

            // NF calibration
            phone.FTM_WLAN_TLV2_Create(188);

            iNum = Convert.ToString((uint)phyId);
            tlv2AddRspParam("phyId", iNum);

            iNum = Convert.ToString(nfGroup);
            // The group number is sent under the key "dcoGroup", which is the same key `RxDco`
            // uses.
            tlv2AddRspParam("dcoGroup", iNum);

            iNum = Convert.ToString(freq);
            tlv2AddRspParam("freq", iNum);

            iNum = Convert.ToString(bandCode);
            tlv2AddRspParam("bandCode", iNum);

            iNum = Convert.ToString(bwCode);
            tlv2AddRspParam("bwCode", iNum);

            iNum = Convert.ToString(concurMode);
            tlv2AddRspParam("concurMode", iNum);

            iNum = Convert.ToString(txMask);
            tlv2AddRspParam("txMask", iNum);

            iNum = Convert.ToString(rxMask);
            tlv2AddRspParam("rxMask", iNum);

            // corrections
            byte[] smpTone = new byte[120];

            paramNameBytes = System.Text.Encoding.ASCII.GetBytes("correctVal");
            // Copies 64 bytes (16 `uint` entries) into a fresh 120-byte buffer. Bytes 64–119 stay
            // zero, and the whole 120-byte buffer is attached. `correctVal` needs at least 16
            // elements, or `BlockCopy` throws `ArgumentException`.
            System.Buffer.BlockCopy(correctVal, 0, smpTone, 0, 64);
            phone.FTM_WLAN_TLV2_AddParam(paramNameBytes, smpTone);

            phone.FTM_WLAN_TLV2_Complete();

            // read corrections dump
            byte[] tmpcorallbytes = new byte[1024];

            // The response buffer is zeroed before the read, so only bytes the read writes reach
            // `correctValo`.
            System.Array.Clear(tmpcorallbytes, 0, tmpcorallbytes.Length);
            paramNameBytes = System.Text.Encoding.ASCII.GetBytes("correctVal");
            phone.FTM_WLAN_TLV2_GetRspParam(paramNameBytes, tmpcorallbytes);
            // The first 64 response bytes are copied into the 16 output entries. The rest of the
            // 1024-byte buffer is ignored.
            System.Buffer.BlockCopy(tmpcorallbytes, 0, correctValo, 0, 64);

            return true;
        }
        /// <summary>
        /// Sends one receive-gain command (opcode 194) with five values and reads no response. The
        /// band enum is sent under the key "bandCode". It always returns true.
        /// </summary>
        public override bool RxGainCtrl(PhyID phyId, ONOFF xlnaCtrl, CTRL_MODE gainCtrlMode, BAND_CODE band, uint gainIdx)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_Create(194);

            string iNum = Convert.ToString((uint)phyId);
            tlv2AddRspParam("phyId", iNum);

            iNum = Convert.ToString((uint)xlnaCtrl);
            tlv2AddRspParam("xlnaCtrl", iNum);

            iNum = Convert.ToString((uint)gainCtrlMode);
            tlv2AddRspParam("gainCtrlMode", iNum);

            iNum = Convert.ToString((uint)band);
            tlv2AddRspParam("bandCode", iNum);

            iNum = Convert.ToString(gainIdx);
            tlv2AddRspParam("gainIdx", iNum);

            phone.FTM_WLAN_TLV2_Complete();

            return true;
        }
        #endregion // IWlanRxCal Members

        #region IWlanReg Members
        /// <summary>
        /// Sends a regulatory power query (opcode 251) built from twelve inputs. After completion,
        /// it parses three decimal response values into the outputs.
        /// </summary>
        public override void tpcgentool(uint countrycode, uint regdomain, int ctl, Phone.SAR_Index sarindex, Phone.PHY_MODE phymode, Phone.BEAMFORMING beamforming,
               Phone.CTLRD ctlrd, uint freq, uint chainidx, uint chainmask, uint rate, uint nss,
               out uint regdmnFW, out uint TPCPOWER, out uint status)
        {
            string iNum;

            Phone phone = Phone.PhoneInstance;

            // The outputs start at zero. An exception thrown while sending or parsing leaves them
            // unset for the caller, because out values are not passed back when a method throws.
            regdmnFW = 0;
            TPCPOWER = 0;
            status = 0;

            phone.FTM_WLAN_TLV2_Create(251);

            iNum = Convert.ToString(countrycode);
            tlv2AddRspParam("countryCode", iNum);

            iNum = Convert.ToString(regdomain);
            tlv2AddRspParam("regDomain", iNum);

            // `ctl` is a signed `int`, so a negative value is sent with a leading minus sign. For
            // example, -1 is sent as "-1".
            iNum = Convert.ToString(ctl);
            tlv2AddRspParam("ctl", iNum);

            // The SAR index is converted through `int` while the other enums here go through
            // `uint`. A negative SAR value is therefore sent as signed text.
            iNum = Convert.ToString((int)sarindex);
            tlv2AddRspParam("sarIndex", iNum);

            iNum = Convert.ToString((uint)phymode);
            tlv2AddRspParam("phyMode", iNum);

            iNum = Convert.ToString((uint)beamforming);
            tlv2AddRspParam("beamForming", iNum);

            iNum = Convert.ToString((uint)ctlrd);
            tlv2AddRspParam("ctlRD", iNum);

            iNum = Convert.ToString(freq);
            tlv2AddRspParam("freq", iNum);

            iNum = Convert.ToString(chainidx);
            tlv2AddRspParam("chainIdx", iNum);

            iNum = Convert.ToString(chainmask);
            tlv2AddRspParam("chainMask", iNum);

            iNum = Convert.ToString(rate);
            tlv2AddRspParam("rate", iNum);

            iNum = Convert.ToString(nss);
            tlv2AddRspParam("nss", iNum);

            phone.FTM_WLAN_TLV2_Complete();

            // Each response value is parsed with `Convert.ToUInt32`. A null string yields 0,
            // non-numeric text throws `FormatException`, and a negative number throws
            // `OverflowException`.
            iNum = tlv2GetRspParam("regdmnFW");
            regdmnFW = Convert.ToUInt32(iNum);

            iNum = tlv2GetRspParam("status");
            status = Convert.ToUInt32(iNum);

            iNum = tlv2GetRspParam("tpcPower");
            TPCPOWER = Convert.ToUInt32(iNum);
        }
        #endregion // IWlanReg Members


        #region IWlanNVMemAccess Members
        /// <summary>
        /// Sends an invalidate command (opcode 253) for one OTP calibration section on the given
        /// interface. It returns the device's status value parsed from the response.
        /// </summary>
        public override void InvalidateCaldataOTPSection(PhyID phyId, uint sectionID, out uint status)
        {
            string iNum;

            Phone phone = Phone.PhoneInstance;

            // `status` is zeroed up front. If sending or parsing throws, the exception carries the
            // error instead of a status value.
            status = 0;

            phone.FTM_WLAN_TLV2_Create(253);

            iNum = Convert.ToString((uint)phyId);
            tlv2AddRspParam("phyId", iNum);

            iNum = Convert.ToString(sectionID);
            tlv2AddRspParam("sectionId", iNum);

            phone.FTM_WLAN_TLV2_Complete();

            // The status is parsed from decimal text after completion. `Convert.ToUInt32` returns
            // 0 for a null string and throws `FormatException` for non-numeric text.
            iNum = tlv2GetRspParam("status");
            status = Convert.ToUInt32(iNum);
        }
        #endregion
    }
}
