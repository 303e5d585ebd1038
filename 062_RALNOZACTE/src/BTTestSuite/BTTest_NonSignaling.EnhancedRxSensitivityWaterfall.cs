/*
 * Measures Bluetooth receiver bit error rate, either at one generator power level or across a
 * stepped range of levels, inside one partial class of the non-signaling test suite. The method
 * first sets every output to -999 or an empty array and reads the LT address from the tester's
 * optional settings. It then either does one measurement, when start and stop are equal, or hands
 * the sweep to BER_waterfall with the direction set by the test type. It returns the last
 * successful point and per-step arrays. A finally block turns the generator off and resets the DUT
 * on every exit from the try.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.TestResource;
using Microsoft.Win32;

using RALNOZA.TILib.GenericInterface;
using QC.QMSL;


using RALNOZA.CTE.BT;

using RALNOZA.QTMDotNetKernelInterface;


namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        /// <summary>
        /// These attributes declare each input and output to the test framework. The UpperLimit on
        /// SuccessBER is read back at run time by the single-level branch to decide Pass or Fail.
        /// </summary>
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "StartPowerdBm", DisplayHint = DisplayHints.NORMAL, Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "StopPowerdBm", DisplayHint = DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-90", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]
        [QTMParameter(ArgumentName = "NumberOfPackets", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets required for test", DefaultValue = "500", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "StepSize", DefaultValue = "1.0", UnitOfMeasure = "dB", Description = "step size for BER search loop")]
        [QTMParameter(ArgumentName = "ReceiverTestType", DisplayHint = DisplayHints.ENUM_LIST, Description = "RX Test Type", DefaultValue = "Sensitivity", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RFChainEnabled", DisplayHint = DisplayHints.CHECK, Description = "Plesae select RF Chain is enabled or not", UnitOfMeasure = "",
            DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TxChain", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Tx ChainID ", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RxChain", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Rx ChainID", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        
        [QTMParameter(ArgumentName = "SuccessBER", DisplayHint = DisplayHints.NORMAL, Description = "BER in percent in the last successful measurement", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "SuccessRxSensitivityPowerdBm", DisplayHint = DisplayHints.NORMAL, Description = "Sensitivity Power Level in the last successful measurement", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "SuccessNumberofGoodPackets", DisplayHint = DisplayHints.NORMAL, Description = "Number of good packets received in the last successful measurement", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "SuccessPER", DisplayHint = DisplayHints.NORMAL, Description = "PER in percent in the last successful measurement", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "%", UpperLimit = "50", LowerLimit = "0")]

        [QTMParameter(ArgumentName = "BER", DisplayHint = DisplayHints.NORMAL, Description = "List of BER in percent", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "%", UpperLimit="0.1", LowerLimit="0")]
        [QTMParameter(ArgumentName = "RxSensitivityPowerdBm", DisplayHint = DisplayHints.NORMAL, Description = "List of Sensitivity Power Level", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "NumberofGoodPackets", DisplayHint = DisplayHints.NORMAL, Description = "List of Number of good packets received", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PER", DisplayHint = DisplayHints.NORMAL, Description = "List of PER in percent", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "%", UpperLimit = "50", LowerLimit = "0")]
        [QTMTest(Description="[OBSOLETE]This test is obsolete, please use the new Measure_Enhanced_SensitivityWaterfall test.")]
        public bool EnhancedRxSensitivityWaterfall(out string errorMessage, int RxChannel, double StartPowerdBm, double StopPowerdBm, BlueTooth_PacketType PacketType, int NumberOfPackets,
            double StepSize, RxTestType ReceiverTestType, bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain, out double SuccessBER, out double SuccessRxSensitivityPowerdBm, out int SuccessNumberofGoodPackets, out double SuccessPER, out double[] BER, out double[] RxSensitivityPowerdBm, out int[] NumberofGoodPackets, out double[] PER)
        {
            // Every out parameter gets a -999 sentinel or an empty array here, so a caller sees
            // defined values even when an exception stops the test before any measurement.
            errorMessage = "";
            SuccessBER = -999d;
            SuccessRxSensitivityPowerdBm = -999d;
            SuccessNumberofGoodPackets = -999;
            SuccessPER = -999d;
            BER = new double[0];
            PER = new double[0];
            RxSensitivityPowerdBm = new double[0];
            NumberofGoodPackets = new int[0];

            int resultLen = 0;
            // The test type and the LT address are stored on the class rather than passed as
            // arguments, so later calls in this class can read them.
            rxTestType = ReceiverTestType;
            // Allows ltAddressToUse to be a dynamically selectable option on the test.
            if (BTTestSuiteCommon.BTTestBox_NonSignaling is IOptionalConfigInfo)
            {
                // The search matches the item name without regard to case. Each item checked
                // before the match sets the address to 0, and a match parses its default value and
                // stops the loop. If nothing matches, the address ends at 0. If the list is empty,
                // the previous value is kept.
                foreach (RALNOZA.TILib.GenericInterface.IOptionalConfigInfo_ItemInfo info in ((IOptionalConfigInfo)BTTestSuiteCommon.BTTestBox_NonSignaling).GetItemInfoList())
                {
                    if ((info.name.ToUpper() == "LT ADDRESS"))
                    {
                        // This parse sits before the try, so a value that is not a whole number
                        // from 0 to 255 throws out of the method without the cleanup in the
                        // finally block.
                        ltAddressToUse = byte.Parse(info.defaultValue.ToString());
                        break;
                    }
                    ltAddressToUse = 0;
                }
            }
            else
            {
                ltAddressToUse = 0;
            }

            try
            {
                // rxStats is passed by ref to the measurement helper, which fills in the received
                // and access-error packet counts.
                BTRxStatsChannel rxStats = new BTRxStatsChannel();
                if (BTTestSuiteCommon.BTTestBox_NonSignaling != null)
                    BTTestSuiteCommon.BTTestBox_NonSignaling.VSGModulationSet((RALNOZA.TILib.WCNTester.BTPacketType)PacketType, false);

                QTALogMgr.Log(" ");
                QTALogMgr.Log(string.Format("RX Channel : {0}", RxChannel));
                // This prints a tab-separated table header. The single-level branch logs one row
                // under it.
                QTALogMgr.Log(string.Format("Power\tBER\tBad/Total\tresult"));
                QTALogMgr.Log(string.Format("---------\t------\t--------------\t------"));
                // Equal start and stop powers give a single go/no-go measurement instead of a
                // sweep.
                if (StartPowerdBm == StopPowerdBm)
                {
                    double BERvalue = -999d;

                    // The DUT is reset first, then the RF chain is set if asked, and then the
                    // burst count is configured, so that the measurement counts exactly
                    // NumberOfPackets packets.
                    BTTestSuiteCommon.dutInterface.HCIReset();
                    if (RFChainEnabled)
                    {
                        BTTestSuiteCommon.dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);
                    }

                    BTTestSuiteCommon.dutInterface.RXBurstConfig(NumberOfPackets);

                    SetPowerAndGetBERWithPacketsNum(PacketType, StartPowerdBm, NumberOfPackets, RxChannel, ref BERvalue, ref rxStats);

                    double successBERLimit = QTMInfo.ParamUL("SuccessBER");
                    // A BER equal to the limit passes. For example, with a limit of 0.1, a BER of
                    // 0.1 is Pass and 0.11 is Fail. The verdict is only logged, and the method
                    // still returns true.
                    string result = (BERvalue > successBERLimit) ? "Fail" : "Pass";

                    QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.00000000}\t{2:0}/{3:0}\t\t{4}",
                        StartPowerdBm,
                        BERvalue,
                        rxStats.packetAccessError,
                        rxStats.packetReceived,
                        result));

                    BER = new double[1];
                    PER = new double[1];
                    RxSensitivityPowerdBm = new double[1];
                    NumberofGoodPackets = new int[1];

                    BER[0] = BERvalue;
                    RxSensitivityPowerdBm[0] = StartPowerdBm;
                    // Good packets are the received packets minus those with access errors. For
                    // example, 490 received with 10 errors gives 480.
                    NumberofGoodPackets[0] = (int)(rxStats.packetReceived - rxStats.packetAccessError);
                    // PER is measured against the requested packet count, not the received count.
                    // For example, 500 requested and 480 good gives (500 - 480) / 500 × 100 = 4 %.
                    PER[0] = (((double)NumberOfPackets - (double)NumberofGoodPackets[0]) / (double)NumberOfPackets) * 100;

                    // With one level, the success outputs are just the only measured point.
                    SuccessBER = BER[0];
                    SuccessRxSensitivityPowerdBm = RxSensitivityPowerdBm[0];
                    SuccessNumberofGoodPackets = NumberofGoodPackets[0];
                    SuccessPER = PER[0];

                    return true;
                }

                if (ReceiverTestType == RxTestType.Sensitivity)
                {
                    // A sign of 1 makes the sweep step downward from start to stop, so start must
                    // be the higher power, for example -70 down to -90. MaxInput uses -1 and steps
                    // upward. The thrown exceptions reach the catch below, which returns false.
                    globalBERLoopSign = 1;

                    if (StartPowerdBm < StopPowerdBm)
                    {
                        throw new BTException("For sensitivity test, start power needs to be bigger than stop power.");
                    }
                }
                else if (ReceiverTestType == RxTestType.MaxInput)
                {
                    globalBERLoopSign = -1;

                    if (StartPowerdBm > StopPowerdBm)
                    {
                        throw new BTException("For max input test, start power needs to be smaller than stop power.");
                    }
                }
                else
                {
                    throw new BTException("The receiver test type is not supported.");
                }

                // The tuple's first four items are the values at the last successful step. Item5
                // holds four parallel lists, one entry per step: BER, power, good packets and PER.
                Tuple<double, double, int, double, Tuple<List<double>, List<double>, List<int>, List<double>>> waterfallResult = BER_waterfall(PacketType, StartPowerdBm, StopPowerdBm, NumberOfPackets, RxChannel, StepSize, RFChainEnabled, TxChain, RxChain);
                SuccessBER = waterfallResult.Item1;
                SuccessRxSensitivityPowerdBm = waterfallResult.Item2;
                SuccessNumberofGoodPackets = waterfallResult.Item3;
                SuccessPER = waterfallResult.Item4;

                List<double> berList = waterfallResult.Item5.Item1;
                List<double> rxSensitivityPowerdBmList = waterfallResult.Item5.Item2;
                List<int> numberofGoodPacketsList = waterfallResult.Item5.Item3;
                List<double> perList = waterfallResult.Item5.Item4;
                // Each array is sized from the BER list's length, and the other lists are copied
                // by index into arrays of that same length. A longer list would throw into the
                // catch below.
                resultLen = berList.Count;
                BER = new double[resultLen];
                PER = new double[resultLen];
                RxSensitivityPowerdBm = new double[resultLen];
                NumberofGoodPackets = new int[resultLen];
                int i = 0;
                foreach (double value in berList)
                {
                    BER[i] = value;
                    i++;
                }
                i = 0;
                foreach (double value in rxSensitivityPowerdBmList)
                {
                    RxSensitivityPowerdBm[i] = value;
                    i++;
                }
                i = 0;
                foreach (int value in numberofGoodPacketsList)
                {
                    NumberofGoodPackets[i] = value;
                    i++;
                }
                i = 0;
                foreach (double value in perList)
                {
                    PER[i] = value;
                    i++;
                }
                return true;
            }
            catch (Exception error)
            {
                // The error is logged and stored in errorMessage. The out values keep whatever
                // they held when the exception occurred, either the sentinels or results already
                // assigned.
                SetAndPrintExceptionError(out errorMessage, error, "Measure_RxSensitivity()");
                return false;
            }
            finally
            {
                try
                {
                    // This cleanup runs on every exit, including the early single-level return and
                    // a thrown exception. It turns the generator off, clears the DUT burst count
                    // and resets the DUT, so the next test starts from a known state. A cleanup
                    // message is passed on only when no earlier message was set.
                    string cleanupError;
                    // The generator is disabled with a level argument of 0. A failure reported
                    // here, rather than thrown, comes back through cleanupError.
                    TesterVsgEnable(out cleanupError, false, 0);
                    if (string.IsNullOrEmpty(errorMessage))
                        errorMessage = cleanupError;
                    BTTestSuiteCommon.dutInterface.RXBurstConfig(0);
                    BTTestSuiteCommon.dutInterface.HCIReset();
                }
                catch (Exception error)
                {
                    string cleanupError;
                    // A cleanup exception is recorded but not rethrown, so the true or false
                    // already chosen by the try or catch is still what the method returns.
                    SetAndPrintExceptionError(out cleanupError, error, "Measure_RxSensitivity()");
                    if (string.IsNullOrEmpty(errorMessage))
                        errorMessage = cleanupError;
                }
            }
        }
    }
}
