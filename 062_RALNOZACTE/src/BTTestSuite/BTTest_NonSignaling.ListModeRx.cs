namespace RALNOZA.CTE.BTTestSuite
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RALNOZA.CTE.BT;
    using RALNOZA.QTMDotNetKernelInterface;
    using RALNOZA.TILib.WCNTester;
    using RALNOZA.TILib.LibraryManager;

    /// <summary>
    /// BT Test Suite File
    /// </summary>
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {

        /// <summary>
        /// The MeasureListMode_Rx helper function configures DUT in list mode RX at a single frequency, runs the test and returns and validates the measured parameters with DH1, DH5, 2DH5, 3DH5 & LE packets sent from VSG.<br> 
        /// Required Equipment: Compatible Testers along with BT Supported DUT<br> 
        /// Required Connections: DUT Aux Port To Tester connection
        /// </summary>
        /// <param name="errorMessage">Error Message from Test</param>
        /// <param name="RxChannel">RX channel (0-78)</param>
        /// <param name="NumberOfPackets">Number of packets for each modulation</param>
        /// <param name="PowerLevel">VSG power level</param>
        /// <param name="DH1_BER">DH1 BER in percent</param>
        /// <param name="DH1_PER">DH1 PER in percent</param>
        /// <param name="DH5_BER">DH5 BER in percent</param>
        /// <param name="DH5_PER">DH5 PER in percent</param>
        /// <param name="TwoDH5_BER">2DH5 BER in percent</param>
        /// <param name="TwoDH5_PER">2DH5 PER in percent</param>
        /// <param name="ThreeDH5_BER">3DH5 BER in percent</param>
        /// <param name="ThreeDH5_PER">3DH5 PER in percent</param>
        /// <param name="LE_PER">LE PER in percent</param>
        /// <returns>True or False Depending on whether the test is passed or failed respectively.</returns>
        [QTMTest(Description = "This test is perform Bluetooth list mode RX test with various parameters.\r\nSequence used for RX configuration DH1-->DH5-->2DH5-->3DH5-->LE--Repeat.\r\n There is not HCI reset done before and after the test.\r\nNOTE: Ensure HCI reset is issued before the test. In order to stop receive please issue HCI RESET or PROD STOP COMMAND")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", IOType = ParameterIOType.Output, DefaultValue = "")]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "0")]
        [QTMParameter(ArgumentName = "NumberOfPackets", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets for each modulation", DefaultValue = "100")]
        [QTMParameter(ArgumentName = "PowerLevel", DisplayHint = DisplayHints.NORMAL, Description = "VSG power level", UnitOfMeasure = "dBm", DefaultValue = "-70")]
        [QTMParameter(ArgumentName = "DH1_BER", DisplayHint = DisplayHints.NORMAL, Description = "DH1 BER in percent",  UnitOfMeasure = "%", IOType = ParameterIOType.Output, DefaultValue = "", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "DH1_PER", DisplayHint = DisplayHints.NORMAL, Description = "DH1 PER in percent",  UnitOfMeasure = "%", IOType = ParameterIOType.Output, DefaultValue = "", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "DH5_BER", DisplayHint = DisplayHints.NORMAL, Description = "DH5 BER in percent",  UnitOfMeasure = "%", IOType = ParameterIOType.Output, DefaultValue = "", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "DH5_PER", DisplayHint = DisplayHints.NORMAL, Description = "DH5 PER in percent",  UnitOfMeasure = "%", IOType = ParameterIOType.Output, DefaultValue = "", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "TwoDH5_BER", DisplayHint = DisplayHints.NORMAL, Description = "2DH5 BER in percent",  UnitOfMeasure = "%", IOType = ParameterIOType.Output, DefaultValue = "", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "TwoDH5_PER", DisplayHint = DisplayHints.NORMAL, Description = "2DH5 PER in percent",  UnitOfMeasure = "%", IOType = ParameterIOType.Output, DefaultValue = "", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "ThreeDH5_BER", DisplayHint = DisplayHints.NORMAL, Description = "3DH5 BER in percent",  UnitOfMeasure = "%", IOType = ParameterIOType.Output, DefaultValue = "", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "ThreeDH5_PER", DisplayHint = DisplayHints.NORMAL, Description = "3DH5 PER in percent",  UnitOfMeasure = "%", IOType = ParameterIOType.Output, DefaultValue = "", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "LE_PER", DisplayHint = DisplayHints.NORMAL, Description = "LE PER in percent",  UnitOfMeasure = "%", IOType = ParameterIOType.Output, DefaultValue = "", UpperLimit = "30.8", LowerLimit = "0")]
        [QSPRTestInternal]
        public bool MeasureListMode_Rx(out string errorMessage, byte RxChannel, uint NumberOfPackets, double PowerLevel, out double DH1_BER, out double DH1_PER, out double DH5_BER,
            out double DH5_PER, out double TwoDH5_BER, out double TwoDH5_PER, out double ThreeDH5_BER, out double ThreeDH5_PER, out double LE_PER)
        {
            errorMessage = "";
            // -999 marks every output as not measured, so an early exception leaves values that
            // fall outside all the limits.
            DH1_BER = -999;
            DH1_PER = -999;
            DH5_BER = -999;
            DH5_PER = -999;
            TwoDH5_BER = -999;
            TwoDH5_PER = -999;
            ThreeDH5_BER = -999;
            ThreeDH5_PER = -999;
            LE_PER = -999;
                
            try
            {
                ListModeRxBD_LTAddress listModeRxBD_LTAddress;

                ((IWCNTesterInterface_BT_ListMode)(object)BTTestBox_NonSignaling).GetListModeWaveformBD_LTAddress(out listModeRxBD_LTAddress);

                // The DUT is armed with the waveform's own BD and LT addresses before the
                // generator starts, so it accepts the packets that are sent next.
                dutInterface.PROD_TEST_ListMode_RX(RxChannel, NumberOfPackets, listModeRxBD_LTAddress.BDAddress, listModeRxBD_LTAddress.LTAddress);
                
                BTTestBox_NonSignaling.VSGLoadWaveform("ListModeWaveform");
                
                // Bluetooth channel n sits at 2402 + n MHz, so channel 0 gives 2402 and channel 78
                // gives 2480. RxChannel is a byte, so values above 78 are not rejected here.
                BTTestBox_NonSignaling.VSGSet((double)(2402 + RxChannel), PowerLevel);

                // The packet count is cast to Int32, so a NumberOfPackets above Int32.MaxValue
                // becomes negative.
                BTTestBox_NonSignaling.VSGEnableRF(true, (Int32)NumberOfPackets);

                // The pause gives the generator time to finish before VSGSentDone is checked.
                System.Threading.Thread.Sleep(100); // wait to let DUT receive in background

                // Check if all packets are send
                if (BTTestBox_NonSignaling.VSGSentDone() == false)
                {
                    throw new BTException("Failed to send all packets from VSG");
                }

                // A further pause lets the DUT finish counting before its statistics are read.
                System.Threading.Thread.Sleep(50); // wait to let DUT receive in background

                BTListModeRxStats[] stats = new BTListModeRxStats[5];
                try
                {
                    dutInterface.PROD_TEST_ListMode_RxStats(out stats);
                }
                catch (Exception)
                {
                    // One retry after 100 ms is made. If the second read also fails, the exception
                    // goes to the outer catch and the test returns false.
                    System.Threading.Thread.Sleep(100);
                    dutInterface.PROD_TEST_ListMode_RxStats(out stats);
                }
                
                RxListModePerRateResults[] results = GetStats(stats, (int)NumberOfPackets);

                // This check never fails, because GetStats always returns five entries. The order
                // DH1, DH5, 2DH5, 3DH5, LE below depends on the device reporting its counters in
                // the same order as the waveform sequence.
                if (results.Length != 5)
                {
                    throw new WCNCustomException("Rx results not in correct format");
                }

                DH1_BER = results[0].BER;
                DH1_PER = results[0].PER;
                DH5_BER = results[1].BER;
                DH5_PER = results[1].PER;
                TwoDH5_BER = results[2].BER;
                TwoDH5_PER = results[2].PER;
                ThreeDH5_BER = results[3].BER;
                ThreeDH5_PER = results[3].PER;
                LE_PER = results[4].PER;

                return true;
            }
            catch (Exception exception)
            {
                // The error is logged and false is returned, and outputs not yet assigned keep
                // their -999 values.
                SetAndPrintExceptionError(out errorMessage, exception, "MeasureListMode_Rx()");
                return false;
            }
            finally
            {
                // RF is switched off on every path, including failures. An error raised here
                // overwrites errorMessage but does not change the return value, so a passing
                // result can carry an error message.
                try
                {
                    if (BTTestBox_NonSignaling != null)
                    {
                        BTTestBox_NonSignaling.VSGEnableRF(false, 0);
                    }
                }
                catch (Exception exception)
                {
                    SetAndPrintExceptionError(out errorMessage, exception, "MeasureListMode_Rx()");
                }
            }
        }
        private RxListModePerRateResults[] GetStats(BTListModeRxStats[] stats, Int32 packetSent)
        {
            // The array is always five entries long, whatever the length of stats. If stats holds
            // more than five entries, indexing past the fifth throws. If it holds fewer, the
            // remaining entries keep their default values.
            RxListModePerRateResults[] perRateResults = new RxListModePerRateResults[5];
            // Payload bytes of each packet in the list: DH1, DH5, 2DH5, 3DH5 and the LE packet's 37.
            UInt16[] payloadBytes = { GetPacketLength(BlueTooth_PacketType.BT_DH1), GetPacketLength(BlueTooth_PacketType.BT_DH5),
                GetPacketLength(BlueTooth_PacketType.BT_2_DH5), GetPacketLength(BlueTooth_PacketType.BT_3_DH5), 37 };
            
            for (Int32 i = 0; i < stats.Length; i++)
            {
                List<UInt32> statsToCheck = new List<UInt32>();

                statsToCheck.Add(stats[i].packetReceived);
                statsToCheck.Add(stats[i].packetReceivedAccessOk);
                statsToCheck.Add(stats[i].packetReceivedCRCOk);
                statsToCheck.Add(stats[i].packetReceivedHECOk);
                statsToCheck.Add(stats[i].packetReceivedPayloadOk);
                statsToCheck.Add(stats[i].packetReceivedPktTypeOk);

                // BER is the bitErrors count in percent of the payload bits received, as the
                // single-rate RX statistics give it: 80 errors in 100 DH1 packets of 27 bytes are
                // 80 * 100 / (100 * 27 * 8) = 0.37 %. With no packet received it is NaN or
                // infinity.
                perRateResults[(Int32)i].BER = stats[i].bitErrors * 100.0 / ((double)stats[i].packetReceived * payloadBytes[i] * 8);
                // PER takes the lowest of the six receive counters, so a packet counts as lost if
                // any one check failed. With 100 sent and a lowest counter of 93, PER is (100 -
                // 93) * 100 / 100 = 7. The subtraction is done in Int64, so a counter above
                // packetSent gives a negative PER rather than wrapping. The division is integer,
                // so the fraction is dropped before the result is stored as a double. A packetSent
                // of zero throws here.
                perRateResults[(Int32)i].PER = ((packetSent) - (Int64)statsToCheck.Min()) * 100 / (packetSent);
            }
            return perRateResults;
        }
    }
}
