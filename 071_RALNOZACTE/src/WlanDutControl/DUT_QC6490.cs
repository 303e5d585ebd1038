/*
 * Drives a WLAN device under test through FTM TLV2 commands sent on the Phone object from
 * Phone.PhoneInstance, and builds on DUT_QC6390 by overriding its receive, ADC capture and noise
 * floor save steps. Each command follows the same order: FTM_WLAN_TLV2_Create with a command code,
 * parameters added by tlv2AddRspParam, FTM_WLAN_TLV2_Complete, and only then tlv2GetRspParam or
 * tlv2GetRspParamRaw to read the response. Receive testing is a pair of calls:
 * ResetRxPacketCounts2 starts reception using settings held in instance fields, and GetRxReport
 * later stops it and turns the response into counts, RSSI, EVM and throughput. AdcCapture2
 * requests an ADC capture, collects the dump in 4096-byte reads and unpacks 12-bit I/Q samples
 * into per-chain arrays, while NfCalSave reorders a noise floor table and sends it to the device.
 */
using System;
using System.Threading;
using RALNOZA.TILib;
using QC.QMSLPhone;
using RALNOZA.CTE.WLANTestSuite;


using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public class DUT_QC6490 : DUT_QC6390, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        /// <summary>
        /// Holds the wlan ID given to the constructor, which is also passed on to the base
        /// constructor.
        /// </summary>
        protected int WlanID;

        public DUT_QC6490(int wlanId)
            : base(wlanId)
        {
            WlanID = wlanId;
            // The same wlan ID is written onto the Phone object, and each method below fetches
            // that object again before it sends a command.
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            phone.WlanId = wlanId;    
            // This is set after base(wlanId) has run, so it replaces any scheme the base
            // constructor may have chosen.
            mCalScheme = Phone.WLAN_CAL_SCHEME.CAL_IQK20_ON_OFF230;
        }

        /// <summary>
        /// Starts reception on the device with a WLAN_ATH_START_RX command. Apart from the
        /// arguments, most parameters come from instance fields such as rxFilterMode, DTIM_mode,
        /// NFECAL, m_rate, m_wifiStandard and m_enANI, so those must be set before this call.
        /// GetRxReport is the matching call that stops reception and reads the result.
        /// </summary>
        public override void ResetRxPacketCounts2(uint channel, uint channel2,
                            Phone.WLAN_Gen6_ChannelBondingState cbState, uint phy165Mode, int rxChain, int noisefloor)
        {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            uint ChannelFreq = channel;
            uint ChannelFreq2 = channel2;

            // Values below 2000 are taken as channel numbers and converted to MHz, while larger
            // values are already frequencies. For example, 36 goes through getChanFreqMhz, but
            // 5180 is used as it is.
            if(channel < 2000)
            {
                ChannelFreq = (uint)(this.getChanFreqMhz(channel));
            }

            //Convert channel2 to channel frequency if needed
            if(channel2 < 2000)
            {
                // A channel2 of 0 also goes through getChanFreqMhz. The channel2 parameter is sent
                // only if the converted value is nonzero.
                ChannelFreq2 = (uint)(this.getChanFreqMhz(channel2));
            }

            // The chain and the frequency in MHz are stored on the instance as well as being sent
            // in the command.
            this.RxChain = rxChain;
            this.freqMHz = ChannelFreq;

            // Function to reset RX counters
            phone.FTM_WLAN_TLV2_Create((byte)WLAN_FTM.WLAN_ATH_START_RX);

            // for Pritebex chipsets, we need to convert cbState to the format used by WLAN driver 
            string sa = Convert.ToString((uint)cbState);  //  cbState was defined in Phone.cs to  match Pritebex enums   
            // wlanMode is sent as the numeric value of the cbState enum, written as a decimal
            // string.
            this.tlv2AddRspParam("wlanMode", sa);
            // bandwitdh field
            if (cbState == Phone.WLAN_Gen6_ChannelBondingState.CH_50_ADJ_CH_BONDING_UPPER)
            {
                // The upper and lower adjacent bonding states map to bandwidth codes "50" and
                // "51". Every other state sends "0".
                this.tlv2AddRspParam("bandwidth", "50");
            }
            else if (cbState == Phone.WLAN_Gen6_ChannelBondingState.CH_50_ADJ_CH_BONDING_LOWER)
            {
                this.tlv2AddRspParam("bandwidth", "51");
            }
            else
            {
                this.tlv2AddRspParam("bandwidth", "0");
            }

            sa = Convert.ToString(this.rxFilterMode);
            this.tlv2AddRspParam("rxMode", sa);

            // Station and BSSID addresses are sent only in filter mode 1. Both come from the
            // overrides in WlanTestSharedInfo, and each array's full length is passed as its
            // count.
            if (this.rxFilterMode == 1)
            {
                this.tlv2AddRspParam("staAddr",
                    WlanTestSharedInfo.override_rx_mac_addr,
                    WlanTestSharedInfo.override_rx_mac_addr.Length);
                this.tlv2AddRspParam("bssid",
                    WlanTestSharedInfo.override_bssid,
                    WlanTestSharedInfo.override_bssid.Length);
            }
            sa = Convert.ToString(ChannelFreq);
            this.tlv2AddRspParam("channel", sa);

            if (ChannelFreq2 != 0)
            {
                sa = Convert.ToString(ChannelFreq2);
                this.tlv2AddRspParam("channel2", sa);
            }

            // The optional bits are ORed onto 0x30 and the total is sent in decimal. With both
            // DTIM_mode and NFECAL set, 0x30 | 0x10000000 | 0x20000000 = 0x30000030, which is sent
            // as "805306416".
            uint flags = 0x30;      // set DTIM, beacon related, filtering bits

            // set DTIM filter bit
            if (this.DTIM_mode)
                flags |= 0x10000000;


            // set NF cal bit
            if (this.NFECAL)
                flags |= 0x20000000;

            sa = Convert.ToString(flags);
            this.tlv2AddRspParam("flags", sa);

            // These rate, PHY and PPDU values are read from fields when the call is made, so later
            // changes to those fields apply only to the next start.
            sa = Convert.ToString(m_rate);
            this.tlv2AddRspParam("rateBitIndex0", sa);
            sa = Convert.ToString((uint)rxChain);
            this.tlv2AddRspParam("rxChain", sa);
            sa = Convert.ToString(this.m_wifiStandard);
            this.tlv2AddRspParam("wifiStandard", sa);
            sa = Convert.ToString(this.m_phyId);
            this.tlv2AddRspParam("phyId", sa);
            sa = Convert.ToString(this.m_nss);
            this.tlv2AddRspParam("nss", sa);
            sa = Convert.ToString(this.m_rateBw);
            this.tlv2AddRspParam("rateBw", sa);

            sa = Convert.ToString(noisefloor);
            this.tlv2AddRspParam("noiseFloor", sa);
            sa = Convert.ToString(this.m_ppduType);
            this.tlv2AddRspParam("ppduType", sa);
            sa = Convert.ToString(this.m_dcm ? 1 : 0);
            this.tlv2AddRspParam("dcm", sa);

            //Configure setting for ANI or vector calibration
            sa = Convert.ToString(this.m_enANI ? 1 : 0);
            this.tlv2AddRspParam("enANI", sa);

            // The phy165Mode argument is sent under the parameter name ctrlFlag.
            sa = Convert.ToString(phy165Mode);
            this.tlv2AddRspParam("ctrlFlag", sa);

            // This closes the command begun by FTM_WLAN_TLV2_Create, and every parameter is added
            // between those two calls.
            phone.FTM_WLAN_TLV2_Complete();

            logMessage("FTM_WLAN_Pritebex_Rx()");
        }

        /// <summary>
        /// Stops reception with a WLAN_ATH_STOP_RX command and then reads the named response
        /// parameters. A parameter that comes back as an empty string leaves its output at the zero
        /// default. A value that is present but not numeric makes the Convert calls throw.
        /// </summary>
        private void GetRxRept(int rxChain, out uint totalPktCount, out uint totalMacPktCount,
            out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int[] evms,
            out int[] pilotevms, out uint chainMask, out uint bandwidth, out uint num20MHz,
            out uint numChain, out int[] rssiPerChain20Mhz, out int tPut)

        {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            // Each output starts at zero, and each EVM or RSSI array has 8 zeroed entries, so any
            // parameter missing from the response reads as 0.
            totalPktCount = secErrPktCount =
                totalMacPktCount = crcErrPktCount = 0;
            rssiDbm = 0;
            chainMask = bandwidth = num20MHz = numChain = 0;
            evms = new int[8];
            for (int i = 0; i < evms.Length; i++)
            {
                evms[i] = 0;
            }

            pilotevms = new int[8];
            for (int i = 0; i < pilotevms.Length; i++)
            {
                pilotevms[i] = 0;
            }

            rssiPerChain20Mhz = new int[8];
            for (int i = 0; i < rssiPerChain20Mhz.Length; i++)
            {
                rssiPerChain20Mhz[i] = 0;
            }

            int durationTimeUs = 0;
            int durationByte = 0;
            tPut = 0;

            // The stop command has to finish before the tlv2GetRspParam calls below, because they
            // read the response from this command.
            phone.FTM_WLAN_TLV2_Create((byte)WLAN_FTM.WLAN_ATH_STOP_RX);
            this.tlv2AddRspParam("stopRx", "1");
            phone.FTM_WLAN_TLV2_Complete();

            // An aMpdu of 0 is replaced by 1 so the divisions below cannot divide by zero. The
            // field keeps this new value for later calls.
            if (aMpdu == 0)
            {
                aMpdu = 1;
            }

            string sa = this.tlv2GetRspParam("totalPkt");

            if (sa.Length > 0)
            {
                totalPktCount = System.Convert.ToUInt32(sa);
            }

            // Packet counts are divided by aMpdu using integer division. For example, a totalPkt
            // of "1001" with aMpdu 4 gives 250.
            totalPktCount = (totalPktCount > 0) ? totalPktCount / aMpdu : 0;

            sa = this.tlv2GetRspParam("goodPackets");

            if (sa.Length > 0)
            {
                totalMacPktCount = System.Convert.ToUInt32(sa);
            }

            totalMacPktCount = (totalMacPktCount > 0) ? totalMacPktCount / aMpdu : 0;

            sa = this.tlv2GetRspParam("crcErrPkt");

            if (sa.Length > 0)
            {
                crcErrPktCount = System.Convert.ToUInt32(sa);
            }

            crcErrPktCount = (crcErrPktCount > 0) ? crcErrPktCount / aMpdu : 0;

            sa = this.tlv2GetRspParam("secErrPkt");
            if (sa.Length > 0)
            {
                secErrPktCount = System.Convert.ToUInt32(sa);
            }

            secErrPktCount = (secErrPktCount > 0) ? secErrPktCount / aMpdu : 0;

            sa = this.tlv2GetRspParam("rssi");

            if (sa.Length > 0)
            {
                rssiDbm = System.Convert.ToDouble(sa);
            }

            // Reads the keys evm0 through evm7 into matching slots, and any key that is absent
            // leaves its slot at 0. The pilotevm and rssiPerChain20Mhz loops below work the same
            // way.
            string szB = "evm";
            for (int e = 0; e < 8; e++)
            {
                sa = this.tlv2GetRspParam(szB + System.Convert.ToString(e));
                if (sa.Length > 0)
                {
                    evms[e] = System.Convert.ToInt32(sa);
                }
            }

            szB = "pilotevm";
            for (int e = 0; e < 8; e++)
            {
                sa = this.tlv2GetRspParam(szB + System.Convert.ToString(e));
                if (sa.Length > 0)
                {
                    pilotevms[e] = System.Convert.ToInt32(sa);
                }
            }

            szB = "rssiPerChain20Mhz";
            for (int e = 0; e < 8; e++)
            {
                sa = this.tlv2GetRspParam(szB + System.Convert.ToString(e));
                if (sa.Length > 0)
                {
                    rssiPerChain20Mhz[e] = System.Convert.ToInt32(sa);
                }
            }

            sa = this.tlv2GetRspParam("bandwidth");
            if (sa.Length > 0)
            {
                bandwidth = System.Convert.ToUInt32(sa);
            }

            sa = this.tlv2GetRspParam("chainMask");
            if (sa.Length > 0)
            {
                chainMask = System.Convert.ToUInt32(sa);
            }

            sa = this.tlv2GetRspParam("numChain");
            if (sa.Length > 0)
            {
                numChain = System.Convert.ToUInt32(sa);
            }

            sa = this.tlv2GetRspParam("num20MHz");
            if (sa.Length > 0)
            {
                num20MHz = System.Convert.ToUInt32(sa);
            }

            // The duration is endTime minus startTime. If startTime is missing, endTime alone is
            // used.
            sa = this.tlv2GetRspParam("endTime");
            if (sa.Length > 0)
            {
                durationTimeUs = System.Convert.ToInt32(sa);
            }

            sa = this.tlv2GetRspParam("startTime");
            if (sa.Length > 0)
            {
                durationTimeUs -= System.Convert.ToInt32(sa);
            }

            // The payload byte count is byteCount minus dontCount.
            sa = this.tlv2GetRspParam("byteCount");
            if (sa.Length > 0)
            {
                durationByte = System.Convert.ToInt32(sa);
            }

            sa = this.tlv2GetRspParam("dontCount");
            if (sa.Length > 0)
            {
                durationByte -= System.Convert.ToInt32(sa);
            }

            // Throughput is computed only when both the duration and the byte count are positive;
            // otherwise it stays 0. The formula is bits divided by the duration in thousandths, so
            // microsecond times give kbit/s. For example, 125000 bytes over 1000000 gives 1000000
            // / 1000 = 1000.
            if (durationTimeUs > 0 && durationByte > 0)
            {
                tPut = (int)(durationByte * 8 / (0.001 * durationTimeUs));
            }

            logMessage("FTM_WLAN_Pritebex_Rx_Report(totalPkt " + totalPktCount +
               ", Throughput " + tPut +
               ", rssi " + Convert.ToInt32(rssiDbm) +
               ", evm0 " + evms[0] +
               ", evm1 " + evms[1] +
               ", evm2 " + evms[2] +
               ", evm3 " + evms[3] +
               ", evm4 " + evms[4] +
               ", evm5 " + evms[5] +
               ", evm6 " + evms[6] +
               ", evm7 " + evms[7] +
               ", crcErrPkt " + crcErrPktCount +
               ", secErrPktCount " + secErrPktCount +
               ")");
        }

        /// <summary>
        /// Every output comes from GetRxRept, and the assignments made before that call are
        /// replaced by it. Call this only after ResetRxPacketCounts2, since it stops reception that
        /// the start call began.
        /// </summary>
        public override void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount,
            out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int[] evms,
            out int[] pilotevms, out uint chainMask, out uint bandwidth, out uint num20MHz,
            out uint numChain, out int[] rssiPerChain20Mhz, out int tPut)
        {
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = 0;
            chainMask = bandwidth = num20MHz = numChain = 0;
            evms = new int[8];
            for (int i = 0; i < evms.Length; i++)
            {
                evms[i] = 0;
            }

            pilotevms = new int[8];
            for (int i = 0; i < pilotevms.Length; i++)
            {
                pilotevms[i] = 0;
            }

            rssiPerChain20Mhz = new int[8];
            for (int i = 0; i < rssiPerChain20Mhz.Length; i++)
            {
                rssiPerChain20Mhz[i] = 0;
            }

            rssiDbm = 0;
            tPut = 0;

            GetRxRept(rxChain, 
            out totalPktCount,
            out totalMacPktCount,
            out crcErrPktCount,
            out secErrPktCount,
            out rssiDbm,
            out evms,
            out pilotevms,
            out chainMask,
            out bandwidth,
            out num20MHz,
            out numChain,
            out rssiPerChain20Mhz,
            out tPut);
        }

        /// <summary>
        /// Returns false, leaving one-element arrays in the outputs, if the chain count is not
        /// supported, if SetPhyId throws, or if eight chains are requested. Otherwise it fills
        /// chain 0 for one chain, or chains 0 to 3 for four chains, and returns true. Chains that
        /// are not filled keep their one-element placeholders.
        /// </summary>
        public override bool AdcCapture2(PhyID phyId, uint chainMask, CaptureMode captureMode, TriggerMode trigMode, out int[] I_CH0, out int[] Q_CH0, out int[] I_CH1, out int[] Q_CH1, out int[] I_CH2, 
            out int[] Q_CH2,out int[] I_CH3, out int[] Q_CH3, out int[] I_CH4, out int[] Q_CH4, out int[] I_CH5, out int[] Q_CH5, out int[] I_CH6, out int[] Q_CH6,out int[] I_CH7, 
            out int[] Q_CH7, DumpOption dumpOption)
        {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            string sa;
            byte[] adcData = new byte[1], adc_dump = new byte[4096];
            // In four-chain mode, latency is the number of samples kept for each chain.
            // latencyCH2AddrOffset uses integer division, 1024 * 10 = 10240, and is the byte
            // offset from the chain 0/1 data to the chain 2/3 data.
            int j, i, latency = 1280, latencyCH2AddrOffset = 1024 * (1024 / 100);
            int rxChainCount = 0, bitcount = 0;

            // Every out array is assigned first so that the method can return early on any path.
            I_CH0 = new int[1];
            Q_CH0 = new int[1];
            I_CH1 = new int[1];
            Q_CH1 = new int[1];
            I_CH2 = new int[1];
            Q_CH2 = new int[1];
            I_CH3 = new int[1];
            Q_CH3 = new int[1];
            I_CH4 = new int[1];
            Q_CH4 = new int[1];
            I_CH5 = new int[1];
            Q_CH5 = new int[1];
            I_CH6 = new int[1];
            Q_CH6 = new int[1];
            I_CH7 = new int[1];
            Q_CH7 = new int[1];

            // Counts the set bits in the low 8 bits of chainMask, checking bitcount values 1, 2, 4
            // and so on up to 128. For example, 0x0F gives 4, and 0x05 gives 2, which is then
            // rejected.
            for (bitcount = 1; bitcount < 256; bitcount <<= 1)
            {
                if ((bitcount & chainMask) != 0)
                {
                    rxChainCount++;
                }
            }
            if (rxChainCount != 1 && rxChainCount != 4 && rxChainCount != 8)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Number of Chains must be one of 1,4,8");
                return false;
            }
            
            // A SetPhyId failure is logged and returns false before any capture command is sent.
            try
            {
                SetPhyId(phyId);
            }
            catch (System.Exception e)
            {
                RALNOZA.TestResource.QTALogMgr.Error("Set phyId failed: " + e.Message);
                return false;
            }

            // Starts the capture with the chain mask, capture mode and trigger mode, each sent as
            // a decimal string.
            phone.FTM_WLAN_TLV2_Create((byte)WLAN_FTM.WLAN_ATH_CAPTURE_ADC);

            sa = Convert.ToString(chainMask);
            this.tlv2AddRspParam("chainMask", sa);

            sa = Convert.ToString((uint)captureMode);
            this.tlv2AddRspParam("captureMode", sa);

            sa = Convert.ToString((uint)trigMode);
            this.tlv2AddRspParam("trigMode", sa);

            phone.FTM_WLAN_TLV2_Complete();

            //sanity check: at this time, if CLR trigger to start iq capture is based on clr timer (wifi frame), 
            //the clr measurement will still be running until the expiration of timer.
            //otherwise, it will wait for trigger from software and is not running.
            System.Threading.Thread.Sleep(1000);

            int totalBytes = 0;
            uint status;
            // Each pass reads one dump and adds exactly 4096 bytes to adcData, so dumpData must
            // hold at least that many bytes or BlockCopy throws. Reading repeats while the
            // returned status is 80.
            do
            {
                phone.FTM_WLAN_TLV2_Create((byte)WLAN_FTM.WLAN_ATH_READ_ADC_DUMP);

                sa = Convert.ToString((uint)dumpOption);
                this.tlv2AddRspParam("dumpOption", sa);

                phone.FTM_WLAN_TLV2_Complete();

                //Store the 4096B data received from target into single buffer.
                adc_dump = this.tlv2GetRspParamRaw("dumpData");
                int length = 4096;
                // adcData starts with one byte, so the first resize to 4096 bytes overwrites it
                // with dump data.
                Array.Resize(ref adcData, totalBytes + length);
                Buffer.BlockCopy(adc_dump, 0, adcData, totalBytes, length);
                totalBytes += length;

                status = Convert.ToUInt32(this.tlv2GetRspParam("status"));
            }
            while (status == 80);

            // Each sample group is 8 bytes. For example, three reads give 12288 bytes and 1536
            // groups.
            int NumberOfSamples = totalBytes / 8;
            RALNOZA.TestResource.QTALogMgr.Debug("Status : " + status + ", Number of ADC capture samples : " + NumberOfSamples);

            //Swap the two 4-byte halves of every 8 bytes in adcData.
            byte[] temparray = new byte[8];
            // For example, bytes ABCDEFGH become EFGHABCD. The unpacking below reads the bytes in
            // this swapped order.
            for (i = 0; i < totalBytes; i += 8)
            {
                Buffer.BlockCopy(adcData, i, temparray, 4, 4);
                Buffer.BlockCopy(adcData, i + 4, temparray, 0, 4);
                Buffer.BlockCopy(temparray, 0, adcData, i, 8);
            }

            // For PhyID.B the values set here are the same as the defaults set at declaration.
            if (phyId == PhyID.B)
            {
                //Latency for OFDM
                latency = 1280;
                latencyCH2AddrOffset = 1024 * (1024 / 100);
            }

            switch (rxChainCount)
            {
                case 1:
                    // Each 8-byte group holds two I/Q pairs in its first 6 bytes, so the sample
                    // count is twice the group count. Bytes 6 and 7 of each group are not read.
                    NumberOfSamples = NumberOfSamples * 2;
                    I_CH0 = new int[NumberOfSamples];
                    Q_CH0 = new int[NumberOfSamples];

                    for (i = 0, j = 0; i < NumberOfSamples && j < totalBytes; i += 2, j += 8)
                    {
                        //Reading I and Q for Chain 
                        Q_CH0[i] = adcData[j] | ((adcData[j + 1] & 0xF) << 8);
                        Q_CH0[i] -= 2048;
                        I_CH0[i] = adcData[j + 1] >> 4 | adcData[j + 2] << 4;
                        I_CH0[i] -= 2048;
                        Q_CH0[i + 1] = adcData[j + 3] | ((adcData[j + 4] & 0xF) << 8);
                        Q_CH0[i + 1] -= 2048;
                        I_CH0[i + 1] = adcData[j + 4] >> 4 | adcData[j + 5] << 4;
                        I_CH0[i + 1] -= 2048;
                    }
                    //DEBUG MODE for debug point purpose
                    I_chain0 = I_CH0;
                    Q_chain0 = Q_CH0;
                    // The last capture's arrays and sample count are also kept in the
                    // I_chain/Q_chain fields and NoOfSamples.
                    NoOfSamples = NumberOfSamples;
                    break;

                case 4:
                    // Each of the four chains gets exactly latency samples. Any sample that is not
                    // filled because the data ran short stays 0.
                    I_CH0 = new int[latency];
                    Q_CH0 = new int[latency];
                    I_CH1 = new int[latency];
                    Q_CH1 = new int[latency];
                    I_CH2 = new int[latency];
                    Q_CH2 = new int[latency];
                    I_CH3 = new int[latency];
                    Q_CH3 = new int[latency];

                    // Each 8-byte group gives one sample for chain 0 and one for chain 1, and the
                    // bytes at the same position plus 10240 give chains 2 and 3. With 1280 groups,
                    // chains 0 and 1 use bytes 0..10239 and chains 2 and 3 use bytes 10240..20479.
                    for (i = 0, j = 0; j < totalBytes / 4 && i < (latency / 2); i += 1, j += 8)
                    {
                        //Reading I and Q for Chain 0 and Chain 1 of character buffer
                        Q_CH0[i] = adcData[j] | ((adcData[j + 1] & 0xF) << 8);
                        Q_CH0[i] -= 2048;
                        I_CH0[i] = adcData[j + 1] >> 4 | adcData[j + 2] << 4;
                        I_CH0[i] -= 2048;
                        Q_CH1[i] = adcData[j + 3] | ((adcData[j + 4] & 0xF) << 8);
                        Q_CH1[i] -= 2048;
                        I_CH1[i] = adcData[j + 4] >> 4 | adcData[j + 5] << 4;
                        I_CH1[i] -= 2048;

                        //Reading I and Q for Chain 2 and Chain 3 of character buffer
                        Q_CH2[i] = adcData[j + latencyCH2AddrOffset] | ((adcData[j + latencyCH2AddrOffset + 1] & 0xF) << 8);
                        Q_CH2[i] -= 2048;
                        I_CH2[i] = adcData[j + latencyCH2AddrOffset + 1] >> 4 | adcData[j + latencyCH2AddrOffset + 2] << 4;
                        I_CH2[i] -= 2048;
                        Q_CH3[i] = adcData[j + latencyCH2AddrOffset + 3] | ((adcData[j + latencyCH2AddrOffset + 4] & 0xF) << 8);
                        Q_CH3[i] -= 2048;
                        I_CH3[i] = adcData[j + latencyCH2AddrOffset + 4] >> 4 | adcData[j + latencyCH2AddrOffset + 5] << 4;
                        I_CH3[i] -= 2048;
                    }

                    // This second half continues from the j where the first loop stopped and fills
                    // indexes 640..1279. If the data ran out early, the j bound ends this loop
                    // straight away.
                    i = (latency / 2);
                    for (; j < totalBytes / 4 && i < latency; i += 1, j += 8)
                    {
                        //Reading I and Q for Chain 0 and Chain 1 of character buffer
                        Q_CH0[i] = adcData[j] | ((adcData[j + 1] & 0xF) << 8);
                        Q_CH0[i] -= 2048;
                        I_CH0[i] = adcData[j + 1] >> 4 | adcData[j + 2] << 4;
                        I_CH0[i] -= 2048;
                        Q_CH1[i] = adcData[j + 3] | ((adcData[j + 4] & 0xF) << 8);
                        Q_CH1[i] -= 2048;
                        I_CH1[i] = adcData[j + 4] >> 4 | adcData[j + 5] << 4;
                        I_CH1[i] -= 2048;

                        //Reading I and Q for Chain 2 and Chain 3 of character buffer
                        Q_CH2[i] = adcData[j + latencyCH2AddrOffset] | ((adcData[j + latencyCH2AddrOffset + 1] & 0xF) << 8);
                        Q_CH2[i] -= 2048;
                        I_CH2[i] = adcData[j + latencyCH2AddrOffset + 1] >> 4 | adcData[j + latencyCH2AddrOffset + 2] << 4;
                        I_CH2[i] -= 2048;
                        Q_CH3[i] = adcData[j + latencyCH2AddrOffset + 3] | ((adcData[j + latencyCH2AddrOffset + 4] & 0xF) << 8);
                        Q_CH3[i] -= 2048;
                        I_CH3[i] = adcData[j + latencyCH2AddrOffset + 4] >> 4 | adcData[j + latencyCH2AddrOffset + 5] << 4;
                        I_CH3[i] -= 2048;
                    }
                    //DEBUG MODE for debug point purpose
                    I_chain0 = I_CH0;
                    I_chain1 = I_CH1;
                    I_chain2 = I_CH2;
                    I_chain3 = I_CH3;
                    Q_chain0 = Q_CH0;
                    Q_chain1 = Q_CH1;
                    Q_chain2 = Q_CH2;
                    Q_chain3 = Q_CH3;
                    NoOfSamples = latency;
                    break;

                // Eight chains pass the check above and the capture and dump reads still run, but
                // the method then returns false without unpacking any data.
                case 8:
                    RALNOZA.TestResource.QTALogMgr.Error("8-chain ADC capture data cannot be unpacked");
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Reorders a noise floor table so that index j comes first and sends it with a
        /// WLAN_ATH_SAVE_NFCAL command. NFdB2_Value must have at least freq.Length rows and 16
        /// columns. The flat buffer has as many entries as the whole table.
        /// </summary>
        public override void NfCalSave(PhyID phyId, ushort[] freq, ushort[,] NFdB2_Value)
        {
            string sa;
            int i = 0;
            int j = 0;

            //we assume freq.Length same as mCalScheme and the first element is at phy offset 0
            int freq_len = freq.Length;
            ushort[] nf_buf = new ushort[NFdB2_Value.Length];

            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;

            // Entry [i, j] goes to position j * 16 + i. For example, frequency index 2 with j = 3
            // lands at position 50.
            for (i = 0; i < freq.Length; i++)
            {
                for (j = 0; j < 16; j++)
                {
                    nf_buf[j * 16 + i] = NFdB2_Value[i, j];
                }
            }

            // Save Noisefloor values to pritebex
            phone.FTM_WLAN_TLV2_Create((byte)WLAN_FTM.WLAN_ATH_SAVE_NFCAL);
            sa = Convert.ToString((int)phyId);
            this.tlv2AddRspParam("phyId", sa);

            // Only the first 16 frequencies are sent, but the whole nf_buf is sent no matter how
            // long freq is.
            if (freq_len > 16) freq_len = 16; // limit length to 16  
            sa = Convert.ToString(freq_len);
            this.tlv2AddRspParam("itemNum", sa);
            this.tlv2AddRspParam("freqs", freq, freq_len);

            this.tlv2AddRspParam("nfcal_values", nf_buf, nf_buf.Length);
            phone.FTM_WLAN_TLV2_Complete();
            sa = this.tlv2GetRspParam("status");
        }
    }
}
