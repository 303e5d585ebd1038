/*
 * Drives a multi-port WLAN tester's vector signal generator (VSG) to send packets to a device
 * under test (DUT), then reads the DUT's receive counters or RSSI. The three NxN tests share one
 * sequence. They set up the DUT rate, filter, antenna and RX channel, get the MIMO tester
 * interface, and build four per-port frequencies from the channel-bonding offsets. They then add
 * station path loss to the requested power and program VSG modulation, frequency and power before
 * enabling output. Shared class state steers the branches: _rxCalTableLoaded selects the per-port
 * calibrated instrument calls, caps enables MAC override and warm-up, and WlanTestSharedInfo holds
 * the DUT and the quarter-rate offset. Smaller wrappers load and play arbitrary waveforms and
 * expose loopback VSG state and an EVM averaging count.
 */
using System;
using System.Threading;
using RALNOZA.TestResource;
using RALNOZA.TILib.WCNTester;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.LibraryManager;
using static QC.QMSLPhone.Phone;




using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {

        //--Public interface methods

        [QTMParameter("power", "", " ", " ", "dBm", "Transmission Power")]
        [QTMParameter("channel", "7", " ", " ", "", "WLAN Channel or FreqMHz")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [QTMParameter("rxChainMask", "3", " ", " ", "", "Rx ChainMask to turn on")]
        [QTMParameter("channelBonding", "none", " ", " ", "WLAN_Gen6_ChannelBondingState", "ChannelBondingState Enums")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("numPkts", "2000", " ", " ", "", "number of packets to transmit")]
        [QTMParameter("antenna", "0", " ", " ", "", "antenna selection")]
        [QTMParameter("LDPC", "false", " ", " ", "", "VSG Tx LDPC mode packets")]
        [QTMParameter("STBC", "false", " ", " ", "", "VSG Tx STBC mode packets")]
        [QTMParameter("msecDelaybeforePktSend", "1", " ", " ", "", "msec delay between DUT setup done and Packets send")]
        [QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "rxFilterMode")]
        [QTMParameter(ArgumentName = "numPacketReceived",Description = "Number of packets received")]
        [QTMTest]
        public bool WlanReceiveTest_NxN(double power, uint channel, WLAN_RATE rate, WLAN_Gen6_ChannelBondingState channelBonding, int numPkts, WLAN_CHAIN_MASK rxChainMask, bool LDPC, bool STBC, int msecDelaybeforePktSend, out uint numPacketReceived, WLAN_Action rxFilterMode = WLAN_Action.WLAN_PROMISCOUS_MODE, string rxMacAddress = "010000C0FFEE", uint channel2 = 0, RALNOZA.CTE.WlanDutControl.AntennaSetting antenna = RALNOZA.CTE.WlanDutControl.AntennaSetting.ANTENNA0, bool vsgOnePort = false)
        {
            // Runs one receive burst and returns the DUT's good-packet count in numPacketReceived.
            // The port mask is 1 (first port only) when vsgOnePort is set; otherwise the
            // chain-mask bits choose the ports, so rxChainMask 3 drives the first two ports.
            uint PORTMASK = (uint)(vsgOnePort ? 1 : (uint)rxChainMask);
            // errorMessage and the out value are reset first, so a failed run reports 0 packets
            // instead of a count left over from an earlier call.
            errorMessage = "";
            numPacketReceived = 0;

            // The quarter-rate offset is stored in shared state here. It is added to the
            // frequencies only after the path-loss lookup, so calibration is read at the frequency
            // without it.
            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(channelBonding);
            try
            {
                // Rates whose enum value N lies between RATE_11N_HT20_SUBTEST_BASE and
                // RATE_11N_HT40_SS1_PSDU2000 inclusive go to the DUT as N − 40. The VSG below
                // still receives the unmodified rate.
                WLAN_RATE rateSubTest = (int)rate >= (int)WLAN_RATE.RATE_11N_HT20_SUBTEST_BASE && (int)rate <= (int)WLAN_RATE.RATE_11N_HT40_SS1_PSDU2000
                                        ? (WLAN_RATE)((int)rate - 40)
                                        : rate;
                WlanTestSharedInfo.Dut.SetUpRate((uint)rateSubTest);
                WlanTestSharedInfo.Dut.SetUpRxFilterMode(rxFilterMode,rxMacAddress);
                WlanTestSharedInfo.Dut.SetUpAntenna(antenna);
                WlanTestSharedInfo.Dut.SetUpRx(channel, channelBonding, (int)rxChainMask);

                // These buffers are filled only when MAC override is supported; the out arguments
                // replace them.
                byte[] dutRxMacAddr = new byte[6], dutRxBssid = new byte[6];
                
                // If the DUT supports overriding its RX MAC address, use it as the transmitter address for the VSG
                getWLANTestBox_MIMO();

                // See whether the instrument supports the CURRENTLY deprecated MIMO API from Cetriq's "DOCUMENT NUMBER: xxx, Revision: 1.5..."
                IWCNTesterInterface_SCPI WLANTestBox_Cetriq = null;

                // The explicit cast throws when the tester object does not implement
                // IWCNTesterInterface_SCPI. That failure only ends the test when _rxCalTableLoaded
                // is set, because only the calibrated branches call through this interface.
                // Otherwise the reference stays null.
                try
                {
                    WLANTestBox_Cetriq = (IWCNTesterInterface_SCPI)WLANTestBox;
                }
                catch
                {
                    if( _rxCalTableLoaded ) // but if the operator needs Cetriq (for RX cal, e.g.)...
                    {
                        QTALogMgr.Error("WlanReceiveTest_NxN() failed: MIMO function is not support by this test instrument/library.\n");
                        return false; 
                    }
                }
 
                    

                
                if (caps.macAddressOverrideSupported)
                {
                    WlanTestSharedInfo.Dut.RetriveDutRxMacAddressBssid(out dutRxMacAddr, out dutRxBssid);
                    WLANTestBox_MIMO.SetMacAddress1(dutRxMacAddr);
                }

                double[] freqArray = new double[4];
                // A zero shift takes the plain GetFreq path. Any nonzero shift takes the adjusted
                // path (extra true argument). A value of -1 selects the adjusted path but adds no
                // offset, while 20 would add 20 to all four port frequencies.
                double AdjFreq = GetRxcbStateFreqShift(channelBonding, rate);
                if ( AdjFreq!=0)
                {
                    AdjFreq = AdjFreq == -1? 0 : AdjFreq;
                    // When rxRateSS reports two or fewer streams, the mask keeps only its low two
                    // bits, so 0xF becomes 0x3 and at most two ports are driven.
                    if (rxRateSS(rate) <= 2)
                    {  // Excess [id 1-4] RX cabling, for overrun channel bonds or HE SUs, should be ignored by the instrument
                        // And, only populated ports should be shifted by the adjacent baseband/IF frequency, else retrieval can "wrap around" and cause QCTE to time out.
                        PORTMASK = PORTMASK & 0x3;
                    }
                    // For a secondary bonding state, channel and channel2 swap places in the
                    // GetFreq call.
                    if (cbStateSecondary(channelBonding))
                    {
                        GetFreq(channel2, channel, (int)rxChainMask, out freqArray, true);
                    }
                    else
                    {
                        GetFreq(channel, channel2, (int)rxChainMask, out freqArray, true);
                    }

                }
                else
                {

                    GetFreq(channel, channel2, (int)rxChainMask, out freqArray);
                }

                // The offset is added to all four entries, whatever the chain mask, because later
                // loops index every slot.
                for (int i = 0; i < freqArray.Length; i++)
                {
                    freqArray[i] += AdjFreq;
                }
                
                uint[] portSel = new uint[4];

                // For 80+80 operation, the VSG rate is replaced after the DUT was already set up
                // with the original rate. portSel is read only by the calibrated modulation call;
                // without channel2 it stays all zeros.
                if (channel2 != 0)
                {
                    rate = GetRate80p80(rate);
                    GetPortBonding80p80((uint)rxChainMask, rate, channel2, out portSel);
                }

                // LDPC and STBC mode is set before the modulation rate. The uncalibrated path uses
                // the MIMO interface; the calibrated path uses the SCPI interface, which also
                // takes the per-port selection.
                WLANTestBox_MIMO.SetVsgModulationModePortMask(PORTMASK, LDPC, convertBoolToStbcEnable(STBC));
                if (!_rxCalTableLoaded)
                {
                    WLANTestBox_MIMO.SetVsgModulationPortMask(PORTMASK, rate);
                }
                else
                {
                    WLANTestBox_Cetriq.SetVsgModulationPortMask(PORTMASK, rate, portSel);
                }

                // Output is switched off before power and frequency are reprogrammed.
                WLANTestBox.VsgEnableRfPortMask(PORTMASK, false, 1); // Stop Tx in anticipation of calibration...

                double[] PathLoss = new double[4];
                double[] finalTxPwr = new double[4];
                // Each port's power is the requested power plus the station path loss at that
                // port's shifted frequency, e.g. -70 dBm with 12 dB loss gives -58 dBm. With a
                // calibration table loaded, loss is 0. Ports beyond RxCalPathName.Length keep 0 in
                // both arrays.
                for (int i = 0; i < Math.Min(4, RxCalPathName.Length); i++)
                {
                    PathLoss[i] = _rxCalTableLoaded ? 0 : RALNOZA.TestResource.QTAStationCalMgr.GetPathLoss(RxCalPathName[i], freqArray[i]);
                    finalTxPwr[i] = power + PathLoss[i];
                }

                // The shared quarter-rate offset is applied now, after the path-loss lookup above.
                for (int i = 0; i < freqArray.Length; i++)
                {
                    freqArray[i] += WlanTestSharedInfo.AdjFreq;
                }
            
                // Set VSG frequency and power for each port
                if (!_rxCalTableLoaded)
                {
                    // Uncalibrated mode passes only the first port's frequency for every port in
                    // the mask. Calibrated mode passes the whole four-entry array. In both modes
                    // the power array goes through Compensate80p80VsgPower with the possibly
                    // replaced rate.
                    WLANTestBox_MIMO.VsgSetPortMask(PORTMASK, freqArray[0], Compensate80p80VsgPower(finalTxPwr, rate));
                }
                else
                {
                    WLANTestBox_MIMO.VsgSetPortMask(PORTMASK, freqArray, Compensate80p80VsgPower(finalTxPwr, rate));
                }

                if (caps.needWarmupPacket)
                {
                    //------------------------------------------------------------------
                    // Because the 8960 will lose the first couple packets out after
                    // we change the frequency, send a dummy warmup packet to wake it up.
                    // To minimize irritation of the first packet, we send it out at a very
                    // low power level to avoid confusing the DUT.
                    //------------------------------------------------------------------

                    if (!SendWarmupPacket(PORTMASK))
                    {
                        // The exception is caught below, so a warm-up timeout ends the test with
                        // false.
                        throw new WLANCustomException("WLANTester VSG timeout while warming up.");
                    }

                }

                WlanTestSharedInfo.Dut.SetNumPkts((uint)numPkts); // Set client numPkt before enabling VSG
                WlanTestSharedInfo.Dut.ResetRxPacketCounts(channel, channel2, channelBonding, (int)rxChainMask);  // Reset packet counters
                // The delay of msecDelaybeforePktSend milliseconds falls after the counter reset
                // and before any packet leaves the VSG.
                System.Threading.Thread.Sleep(msecDelaybeforePktSend);

                // Gracefully close-up the VSG output, so that lingering packets aren't received by the DUT     
                // This is probably redundant, but is here in case something different follows it.
                WLANTestBox.VsgEnableRfPortMask(PORTMASK, false, 1);    

                //------------------------------------------------------------------
                // Packets will be sent as long as numPkts != 0
                //------------------------------------------------------------------
                WLANTestBox_MIMO.VsgEnableRfPortMask(PORTMASK, true, numPkts);  // Tx these
                // With numPkts 0, the VSG stays on for DEFAULT_spur_rbw milliseconds. The
                // completion check below is then skipped and the report is read directly.
                if (numPkts == 0) // For Continuous Wave RX "detection", just power up the VSG for a moment, to allow detection, and then stop.
                {
                    Thread.Sleep(DEFAULT_spur_rbw);
                }

                // If VSGSentDone returns false, no report is read, numPacketReceived stays 0, and
                // the method still returns true.
                if (numPkts == 0 || WLANTestBox_MIMO.VSGSentDone())
                {
                    WLANTestBox_MIMO.VsgEnableRfPortMask(PORTMASK, false, 1); // Stop Tx immediately

                    UInt32 totalPktCount, goodPktCount, crcErrPktCount, cancelledCount;
                    Double rssiDbm;

                    // All counters and the RSSI come from one report for the chain mask. Only the
                    // good-packet count is returned; total count and RSSI go to the debug log.
                    WlanTestSharedInfo.Dut.GetRxReport((int)rxChainMask, out totalPktCount, out goodPktCount,
                                                        out crcErrPktCount, out cancelledCount, out rssiDbm);

                    numPacketReceived = goodPktCount;

                    // The value logged as RxTotalPckts is the requested numPkts, not a count read
                    // back from the DUT.
                    QTALogMgr.Debug("rxChainMask : " + rxChainMask + "  RxTotalPckts: " + numPkts + "  totalPktCount: " + totalPktCount + "  goodPktCount: " + goodPktCount
                                                                                             + "  rssiDbm: " + Convert.ToInt32(rssiDbm));
                }
            }
            catch (Exception e)
            {
                // Any failure after setup starts, including DUT calls and warm-up timeout, is
                // logged and turned into false.
                LogError("WlanReceiveTest_NxN() failed: " + e.Message);
                return false;
            }
            return true;
        }
       

        [QTMParameter("Power", "", " ", " ", "dBm", "PER Search Start Power")]
        [QTMParameter("numPackets", "", " ", " ", "", "Number of packets to send")]
        [QTMParameter("channel", "7", " ", " ", "", "WLAN Channel or FreqMHz")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("rxChainMask", "3", " ", " ", "", "Rx ChainMask to turn on")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [QTMParameter("cbState", "none", " ", " ", "", "Channel Bonding State/Primay Channel")]
        [QTMParameter("type","Median"," "," ","","Mesurement Type")]
        [QTMParameter("numSamples", "", " ", " ", "", "Number of RSSI samples to measure")]
        [QTMParameter("antenna", "0", " ", " ", "", "antenna selection")]
        [QTMParameter("LDPC", "false", " ", " ", "", "VSG Tx LDPC mode packets")]
        [QTMParameter("STBC", "false", " ", " ", "", "VSG Tx STBC mode packets")]
        [QTMParameter("msecDelaybeforePktSend", "1", " ", " ", "", "msec delay between DUT setup done and Packets send")]
        [QTMParameter("rxFilterMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]
        [QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "rxFilterMode")]
        [QTMParameter(ArgumentName = "RSSI", Description = "Packet RSSI", UnitOfMeasure = "dBm")]
        [QTMTest]
        public bool WlanRssiTest_NxN(double Power,int numPackets, uint channel, WLAN_CHAIN_MASK rxChainMask,
                                      WLAN_RATE rate, WLAN_Gen6_ChannelBondingState cbState, measType type, int numSamples, bool LDPC, bool STBC, int msecDelaybeforePktSend, out double RSSI, WLAN_Action rxFilterMode = WLAN_Action.WLAN_PROMISCOUS_MODE, string rxMacAddress = "010000C0FFEE", uint channel2 = 0, RALNOZA.CTE.WlanDutControl.AntennaSetting antenna = RALNOZA.CTE.WlanDutControl.AntennaSetting.ANTENNA0, bool vsgOnePort = false)
        {
            // Measures DUT RSSI over numSamples separate bursts and reduces them to a mean, a
            // median or a single value. Setup follows the same steps as the receive test, except
            // that output is not switched off before reprogramming.
            uint PORTMASK = (uint)(vsgOnePort ? 1 : (uint)rxChainMask);
            errorMessage = "";
            // 999 is what the caller sees when the test fails before a statistic is computed.
            RSSI = 999;

            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq( cbState );
            try
            {
                // The sample count is checked before any DUT or tester call, so a zero or negative
                // count changes no hardware state and returns false.
                if (numSamples <= 0)
                {
                    throw new WCNCustomException("Number of Samples must be greater than 0");
                }
                // Same rate remapping as the receive test: values in the range go to the DUT
                // reduced by 40.
                WLAN_RATE rateSubTest = (int)rate >= (int)WLAN_RATE.RATE_11N_HT20_SUBTEST_BASE && (int)rate <= (int)WLAN_RATE.RATE_11N_HT40_SS1_PSDU2000
                                        ? (WLAN_RATE)((int)rate - 40)
                                        : rate;
                WlanTestSharedInfo.Dut.SetUpRate((uint)rateSubTest);
                WlanTestSharedInfo.Dut.SetUpRxFilterMode(rxFilterMode, rxMacAddress); 
                WlanTestSharedInfo.Dut.SetUpAntenna(antenna);
                WlanTestSharedInfo.Dut.SetUpRx(channel, cbState, (int)rxChainMask);
                
                byte[] dutRxMacAddr = new byte[6], dutRxBssid = new byte[6];

                // If the DUT supports overriding its RX MAC address, use it as the transmitter address for the VSG
                getWLANTestBox_MIMO();

                // See whether the instrument supports the CURRENTLY deprecated MIMO API from Cetriq's "DOCUMENT NUMBER: xxx, Revision: 1.5..."
                IWCNTesterInterface_SCPI WLANTestBox_Cetriq = null;
                // As in the receive test, a failed cast only matters when the calibrated path is
                // active.
                try
                {
                    WLANTestBox_Cetriq = (IWCNTesterInterface_SCPI)WLANTestBox;
                }
                catch
                {
                    if( _rxCalTableLoaded ) // but if the operator needs Cetriq (for RX cal, e.g.)...
                    {
                        QTALogMgr.Error("WlanRssiTest_NxN() failed: MIMO function is not support by this test instrument/library.\n");
                        return false; 
                    }
                }


                if (caps.macAddressOverrideSupported)
                {
                    WlanTestSharedInfo.Dut.RetriveDutRxMacAddressBssid(out dutRxMacAddr, out dutRxBssid);
                    WLANTestBox_MIMO.SetMacAddress1(dutRxMacAddr);
                }

                double[] freqArray = new double[4];
                double AdjFreq = GetRxcbStateFreqShift(cbState, rate);
                // -1 again means adjusted GetFreq with no added offset.
                if (AdjFreq != 0)
                {
                    AdjFreq = AdjFreq == -1 ? 0 : AdjFreq;
                    if (rxRateSS(rate) <= 2)
                    {  // Excess [id 1-4] RX cabling, for overrun channel bonds or HE SUs, should be ignored by the instrument
                        // And, only populated ports should be shifted by the adjacent baseband/IF frequency, else retrieval can "wrap around" and cause QCTE to time out.
                        PORTMASK = PORTMASK & 0x3;
                    }
                    if (cbStateSecondary(cbState))
                    {
                        GetFreq(channel2, channel, (int)rxChainMask, out freqArray, true);
                    }
                    else
                    {
                        GetFreq(channel, channel2, (int)rxChainMask, out freqArray, true);
                    }

                }
                else
                {

                    GetFreq(channel, channel2, (int)rxChainMask, out freqArray);
                }

                for (int i = 0; i < freqArray.Length; i++)
                {
                    freqArray[i] += AdjFreq;
                }

               
                uint[] portSel = new uint[4];

                // The rate change and portSel only occur for 80+80 operation.
                if (channel2 != 0)
                {
                    rate = GetRate80p80(rate);
                    GetPortBonding80p80((uint)rxChainMask, rate, channel2, out portSel);
                }

                WLANTestBox_MIMO.SetVsgModulationModePortMask(PORTMASK, LDPC, convertBoolToStbcEnable(STBC));
                if (!_rxCalTableLoaded)
                {
                    WLANTestBox_MIMO.SetVsgModulationPortMask(PORTMASK, rate);
                }
                else
                {
                    WLANTestBox_Cetriq.SetVsgModulationPortMask(PORTMASK, rate, portSel);
                }
                
                double[] PathLoss = new double[4];
                double[] finalTxPwr = new double[4];
                // Path loss is looked up before the shared quarter-rate offset is added, the same
                // as in the receive test.
                for (int i = 0; i < Math.Min(4, RxCalPathName.Length); i++)
                {
                    PathLoss[i] = _rxCalTableLoaded ? 0 : RALNOZA.TestResource.QTAStationCalMgr.GetPathLoss(RxCalPathName[i], freqArray[i]);
                    finalTxPwr[i] = Power + PathLoss[i];
                }

                for (int i = 0; i < freqArray.Length; i++)
                {
                    freqArray[i] += WlanTestSharedInfo.AdjFreq;
                }

                // Set VSG frequency and power for each port
                if (!_rxCalTableLoaded)
                {
                    WLANTestBox_MIMO.VsgSetPortMask(PORTMASK, freqArray[0], Compensate80p80VsgPower(finalTxPwr, rate));
                }
                else
                {
                    WLANTestBox_MIMO.VsgSetPortMask(PORTMASK, freqArray, Compensate80p80VsgPower(finalTxPwr, rate));
                }

                if (caps.needWarmupPacket)
                {
                    //------------------------------------------------------------------
                    // Because the 8960 will lose the first couple packets out after
                    // we change the frequency, send a dummy warmup packet to wake it up.
                    // To minimize irritation of the first packet, we send it out at a very
                    // low power level to avoid confusing the DUT.
                    //------------------------------------------------------------------

                    if (!SendWarmupPacket(PORTMASK))
                    {
                        throw new WLANCustomException("WLANTester VSG timeout while warming up.");
                    }

                }



                // The array is sized by the requested count before None forces one sample. With
                // None, only index 0 is filled and read.
                double[] RSSIArray = new double[numSamples];
                if(type == measType.None)
                    numSamples = 1;
                // The packet count is set once for all samples, before the first enable.
                WlanTestSharedInfo.Dut.SetNumPkts((uint)numPackets); // Set client numPkt before enabling VSG
                // Each sample is its own burst: counters reset, optional delay, enable with
                // numPackets, then a wait for completion.
                for (int i = 0; i < numSamples; i++) //get RSSI 'numSamples' times
                { 
                    WlanTestSharedInfo.Dut.ResetRxPacketCounts(channel, channel2, cbState, (int)rxChainMask);  // Reset packet counters
                    System.Threading.Thread.Sleep(msecDelaybeforePktSend);  // We want to send packtes as quickly as possible to capture additional measurements after PER, to cancel the effects in RSSI from averaging versus PER in check LRF analysis
                    WLANTestBox_MIMO.VsgEnableRfPortMask(PORTMASK, true, numPackets);
                    // this sleep must allow for minimum packet length, else Check LRF affects PER measurement
                    Thread.Sleep(2); // minimum packet length for high speed packets
                    // A burst that does not finish throws, so one timeout discards all samples
                    // already taken.
                    if (WLANTestBox_MIMO.VSGSentDone())
                    {                        
                        // Only the RSSI output is kept; the packet counts are discarded.
                        WlanTestSharedInfo.Dut.GetRxReport((int)rxChainMask, out _, out _, out _, out _, out RSSIArray[i]); 
                        QTALogMgr.Debug("Rssi sample = " + RSSIArray[i]);
                    }
                    else
                    {
                        throw new WLANCustomException("WLANTester VSG timeout.");
                    }
                }

                // A type outside these three cases leaves RSSI at 999 while the method returns
                // true.
                switch (type)
                { 
                    // The mean is the sum divided by the sample count, e.g. -60, -62 and -61 give
                    // -61.
                    case measType.Mean:
                        RSSI =0;
                        for (int i = 0; i < numSamples; i++)
                        {
                            RSSI += RSSIArray[i];
                        }
                        RSSI /= numSamples;
                        break;
                    case measType.Median:
                        
                        // The samples are sorted ascending. An odd count takes the middle element
                        // (5 samples use index 2). An even count averages indices n/2 and n/2−1,
                        // e.g. -60, -62, -61, -65 sorts to -65, -62, -61, -60 and gives -61.5. One
                        // sample uses index 0.
                        Array.Sort(RSSIArray);
                        if ((numSamples & 0x1) == 1 && numSamples >1)
                            RSSI = RSSIArray[numSamples >> 1];
                        else if ((numSamples & 0x1) == 0 && numSamples >1)
                            RSSI = (RSSIArray[numSamples >> 1] + RSSIArray[(numSamples >> 1) - 1]) / 2;
                        else
                            RSSI = RSSIArray[0];
                        break;
                    case measType.None:
                        // None has exactly one sample, because numSamples was forced to 1 above.
                        RSSI = RSSIArray[0];
                        break;
                }

                
            }
            catch (Exception e)
            {
                LogError("WlanRssiTest_NxN() failed: " + e.Message);
                return false;
            }
            return true;
        }

       
        [QTMParameter("Power", "", " ", " ", "dBm", "PER Search Start Power")]
        [QTMParameter("numPackets", "", " ", " ", "", "Number of packets to send, 0: continous sending, 1: turn off")]
        [QTMParameter("channel", "7", " ", " ", "", "WLAN Channel or FreqMHz")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("rxChainMask", "3", " ", " ", "", "Rx ChainMask to turn on")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [QTMParameter("cbState", "none", " ", " ", "", "Channel Bonding State/Primay Channel")]
        [QTMParameter("LDPC", "false", " ", " ", "", "VSG Tx LDPC mode packets")]
        [QTMParameter("STBC", "false", " ", " ", "", "VSG Tx STBC mode packets")]
        [QTMTest]
        public bool WlanSendRxPacketsTest_NxN(double Power, int numPackets, uint channel, WLAN_CHAIN_MASK rxChainMask,
                                      WLAN_RATE rate, WLAN_Gen6_ChannelBondingState cbState, bool LDPC, bool STBC, uint channel2=0, bool vsgOnePort = false)
        {
            // Only programs and starts the VSG. It does not set up the DUT, read any report,
            // override the MAC address, send a warm-up packet, or switch output off before
            // reprogramming.
            uint PORTMASK = (uint)(vsgOnePort ? 1 : (uint)rxChainMask);
            errorMessage = "";

            WlanTestSharedInfo.AdjFreq = WlanTestSharedInfo.GetAdjQuarterRateFreq(cbState);
            try
            {                
                getWLANTestBox_MIMO();

                // See whether the instrument supports the CURRENTLY deprecated MIMO API from Cetriq's "DOCUMENT NUMBER: xxx, Revision: 1.5..."
                IWCNTesterInterface_SCPI WLANTestBox_Cetriq = null;

                try
                {
                    WLANTestBox_Cetriq = (IWCNTesterInterface_SCPI)WLANTestBox;
                }
                catch
                {
                    if( _rxCalTableLoaded ) // but if the operator needs Cetriq (for RX cal, e.g.)...
                    {
                        QTALogMgr.Error("WlanSendRxPacketsTest_NxN() failed: MIMO function is not support by this test instrument/library.\n");
                        return false; 
                    }
                }
                    

                double[] freqArray = new double[4];
                // Frequency and power are built the same way as in the other NxN tests, including
                // -1 meaning the adjusted path with no offset.
                double AdjFreq = GetRxcbStateFreqShift(cbState,rate);
                if (AdjFreq != 0)
                {
                    AdjFreq = AdjFreq == -1 ? 0 : AdjFreq;
                    if (rxRateSS(rate) <= 2)
                    {  // Excess [id 1-4] RX cabling, for overrun channel bonds or HE SUs, should be ignored by the instrument
                        // And, only populated ports should be shifted by the adjacent baseband/IF frequency, else retrieval can "wrap around" and cause QCTE to time out.
                        PORTMASK = PORTMASK & 0x3;
                    }

                    if (cbStateSecondary(cbState))
                    {
                        GetFreq(channel2, channel, (int)rxChainMask, out freqArray, true);
                    }
                    else
                    {
                        GetFreq(channel, channel2, (int)rxChainMask, out freqArray, true);
                    }

                }
                else
                {

                    GetFreq(channel, channel2, (int)rxChainMask, out freqArray);

                }


                for (int i = 0; i < freqArray.Length; i++)
                {
                    freqArray[i] += AdjFreq;
                }
                
                uint[] portSel = new uint[4];

                if (channel2 != 0)
                {
                    rate = GetRate80p80(rate);
                    GetPortBonding80p80((uint)rxChainMask, rate, channel2, out portSel);
                }

                WLANTestBox_MIMO.SetVsgModulationModePortMask(PORTMASK, LDPC, convertBoolToStbcEnable(STBC));
                if (!_rxCalTableLoaded)
                {
                    WLANTestBox_MIMO.SetVsgModulationPortMask(PORTMASK, rate);
                }
                else
                {
                    WLANTestBox_Cetriq.SetVsgModulationPortMask(PORTMASK, rate, portSel);
                }

                double[] PathLoss = new double[4];
                double[] finalTxPwr = new double[4];
                for (int i = 0; i < Math.Min(4, RxCalPathName.Length); i++)
                {
                    PathLoss[i] = _rxCalTableLoaded ? 0 : RALNOZA.TestResource.QTAStationCalMgr.GetPathLoss(RxCalPathName[i], freqArray[i]);
                    finalTxPwr[i] = Power + PathLoss[i];
                }

                for (int i = 0; i < freqArray.Length; i++)
                {
                    freqArray[i] += WlanTestSharedInfo.AdjFreq;
                }

                // Set VSG frequency and power for each port
                if (!_rxCalTableLoaded)
                {
                    WLANTestBox_MIMO.VsgSetPortMask(PORTMASK, freqArray[0], Compensate80p80VsgPower(finalTxPwr, rate));
                }
                else
                {
                    WLANTestBox_MIMO.VsgSetPortMask(PORTMASK, freqArray, Compensate80p80VsgPower(finalTxPwr, rate));
                }
                

                // The packet count is passed unchanged, so 0 and other non-positive values reach
                // the instrument as given.
                WLANTestBox_MIMO.VsgEnableRfPortMask(PORTMASK, true, numPackets);

                // For a positive count, the method waits 50 ms and then polls every 10 ms up to
                // 100 times, about 1.05 s in all, before throwing. For counts of 0 or less it
                // returns right after enabling, leaving output as the enable call left it.
                if (numPackets > 0)
                {
                    Thread.Sleep(50);
                    int watchDog = 100;
                    while (!WLANTestBox_MIMO.VSGSentDone())
                    {
                        Thread.Sleep(10);
                        watchDog--;
                        if (watchDog <= 0)
                        {
                            throw new WLANCustomException("Error: timed out waiting for VSG to idle");
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LogError("WlanSendRxPacketsTest_NxN() failed: " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads a waveform file into the tester's arbitrary generator and returns the handle the
        /// tester assigns. The handle stays null if the load throws.
        /// </summary>
        [QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [QTMParameter("waveFileNamePath", "", " ", " ", "", "Waveform file path (and name)")]
        [QTMParameter("samplingRateHz", "", " ", " ", "", "Sampling Rate in Hz")]
        [QTMParameter("percentageOfFullScale", "1.0", " ", " ", " ", "Percentage of Full Scale ( Range -1.0:1.0 )")]
        [QTMParameter("waveFileNameArb", "", " ", " ", "waveform file handle (string)")]
        [QTMTest]
        public bool CustomLoadArbWaveformFile(WLAN_RATE rate,string waveFileNamePath,
                                            double samplingRateHz, double percentageOfFullScale, out string waveFileNameArb)
        {
            waveFileNameArb = null;
            try
            {
                getWLANTestBox_MIMO();
                WLANTestBox_MIMO.LoadArbWaveformFile(rate,waveFileNamePath, samplingRateHz, percentageOfFullScale, out waveFileNameArb);
                return true;
            }
            catch (Exception e)
            {
                LogError("LoadArbWaveformFile() failed: " + e.Message);
                return false;
            }
        }
        
        /// <summary>
        /// Starts playback of a previously loaded waveform. It passes the memory handle, chain
        /// mask, level, frequency and frame count (0 for continuous) straight to the MIMO tester.
        /// </summary>
        [QTMParameter("waveFileNameArb", "", " ", " ", "waveform file handle (string)")]
        [QTMParameter("waveFileNamePath", "", " ", " ", "", "Waveform file path (and name)")]
        [QTMParameter("chainMask", "1", " ", " ", "", "ChainMask to turn on")]
        [QTMParameter("signalLeveldBm", "", " ", " ", "dBm", "Signal Level in dBm")]
        [QTMParameter("frequencyHz", "", " ", " ", "", "Center Frequency in Hz")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS7", " ", " ", "WLAN_RATE", "WLAN Rate Enums")]
        [QTMParameter("numOfFramesZeroForContinuous", "0", " ", " ", " ", "Number of frames ( 0 for repeat forever )")]
        [QTMTest]
        public bool CustomWaveformGenerationStart(string wavefileMemoryHandle, int chainMask, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous)
        {
            try
            {
                getWLANTestBox_MIMO();
                WLANTestBox_MIMO.WaveformGenerationStart(wavefileMemoryHandle, chainMask, signalLeveldBm, frequencyHz, numOfFramesZeroForContinuous);
                return true;
            }
            catch (Exception e)
            {
                LogError("WaveformGenerationStart() failed: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// The outcome is the return value of the tester's stop call. stopped is set to false and
        /// not changed afterwards, and an exception yields false.
        /// </summary>
        [QTMParameter("forceStop", "false", " ", " ", "Force generation to stop if true")]
        [QTMTest]
        public bool CustomWaveformGenerationStop(bool forceStop, out bool stopped)
        {
            stopped = false;

            try
            {
                getWLANTestBox_MIMO();
                return WLANTestBox_MIMO.WaveformGenerationStop(forceStop);
            }
            catch (Exception e)
            {
                LogError("WaveformGenerationStop() failed: " + e.Message);
                return false;
            }
        }

        #region "LTE/Loopback shared _txLoopbackVsgState"

        /// <summary>
        /// Stores the loopback VSG on/off flag in the shared field that GetTxLoopbackVsgState
        /// reads. Calling with no argument records the off state.
        /// </summary>
        public void SetTxLoopbackVsgState(bool vsgRfState = false)
        {
            _txLoopbackVsgState = vsgRfState;
        }

        private bool GetTxLoopbackVsgState()
        {
            return _txLoopbackVsgState;
        }

        /// <summary>
        /// Wraps the nUM_EVM_AVG field with no range check, so any integer, including zero or
        /// negative, is stored as given.
        /// </summary>
        public int NUM_EVM_AVG
        {
            get { return nUM_EVM_AVG; }
            set { nUM_EVM_AVG = value; }
        }
        #endregion
               

    }

    

}
