/*
 * Runs a Bluetooth non-signaling receiver test: it steps the signal generator power across a
 * range, measures bit error rate at each level, and reports the whole curve plus the last level
 * that passed. The public test method reads the LT address from the tester's optional config and
 * sets the RF switch path and generator modulation. It then either measures one level, when start
 * and stop power are equal, or checks the sweep direction and hands off to BER_waterfall. The test
 * method must set rxTestType and globalBERLoopSign first, because the sweep reads both to choose
 * its step direction and stop checks. BER_waterfall records every point in four parallel lists and
 * returns them with the last passing point in a nested tuple, which the caller copies into output
 * arrays; the finally block always turns the generator off and resets the DUT.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.CTE.BT;
using RALNOZA.TILib.GenericInterface;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.InterfaceDefinitions;
using QC.QMSL;


namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Test: Receiver Sensitivity per specification section 4.6.1.5.1
    /// 
    /// Note that numberOfPackets  is an array of packet number representing each test_data_points measured.
    /// 
    /// Additional Note: the Rx Test stats (test packets RXed, and errors) should be cleared before the test is started
    /// RF switch path is be set here.  All configuration settings should be set already before calling this function.
    /// Instanitate the VSG should be done elsewhere
    /// </summary>
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        #region Non Signaling Test

        /// <summary>
        /// Returns false only when an exception reaches the outer catch. A completed sweep or
        /// single measurement returns true whether or not any level passed, so callers judge the
        /// result from the SUCCESS_* and list outputs against their declared limits.
        /// </summary>
        [QTMTest(Description = "This test verifies the receive performance and measures Bit Error Rate using RX burst command with user specified RX channel, test Bluetooth address,VSG power, supported Bluetooth packet type and number of packets required for testing.")]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", IOType = ParameterIOType.Output, Description = "List of PER in percent", DefaultValue = "", UnitOfMeasure = "%", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", IOType = ParameterIOType.Input, DefaultValue = "BT_DH1")]
        [QTMParameter(ArgumentName = "RX_CHANNEL", IOType = ParameterIOType.Input, DefaultValue = "0", Description = "RX channel (0-78)")]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input, DefaultValue = "-70", Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo")]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input, DefaultValue = "-90", Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo")]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", IOType = ParameterIOType.Input, DefaultValue = "500", Description = "Number of packets required for test")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", IOType = ParameterIOType.Input, DefaultValue = "1.0", UnitOfMeasure = "dB", Description = "step size for BER search loop")]
        [QTMParameter(ArgumentName = "RX_TEST_TYPE", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "Sensitivity", Description = "RX Test Type")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "NONE", Description = "RF Switch Path Type")]
        [QTMParameter(ArgumentName = "RFChainEnabled", DisplayHint = DisplayHints.CHECK, IOType = ParameterIOType.Input, DefaultValue = "No", UnitOfMeasure = "", Description = "Plesae select RF Chain is enabled or not")]
        [QTMParameter(ArgumentName = "TxChain", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "1", Description = "Select Tx ChainID ")]
        [QTMParameter(ArgumentName = "RxChain", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, DefaultValue = "1", Description = "Select Rx ChainID")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DefaultValue = "", Description = "error message from test")]
        [QTMParameter(ArgumentName = "SUCCESS_BER", IOType = ParameterIOType.Output, Description = "BER in percent in the last successful measurement", DefaultValue = "", UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "SUCCESS_POWER_LEVEL", IOType = ParameterIOType.Output, Description = "Sensitivity Power Level in the last successful measurement", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "SUCCESS_RX_PACKETS", IOType = ParameterIOType.Output, Description = "Number of good packets received in the last successful measurement", DefaultValue = "")]
        [QTMParameter(ArgumentName = "SUCCESS_PER", IOType = ParameterIOType.Output, Description = "PER in percent in the last successful measurement", DefaultValue = "", UnitOfMeasure = "%", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "BIT_ERROR_RATE", IOType = ParameterIOType.Output, Description = "List of BER in percent", DefaultValue = "", UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "POWER_LEVELS", IOType = ParameterIOType.Output, Description = "List of Sensitivity Power Level", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "RX_PACKETS", IOType = ParameterIOType.Output, Description = "List of Number of good packets received", DefaultValue = "")]
        public bool Measure_Enhanced_Rx_SensitivityWaterfall(out string errorMessage,
            int RX_CHANNEL, double SEARCH_POWER_START, double SEARCH_POWER_STOP,
            BlueTooth_PacketType PACKET_TYPE, int NUMBER_OF_PACKETS, double POWER_RESOLUTION, RxTestType  RX_TEST_TYPE,
            RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
            bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain,
            out double SUCCESS_BER,
            out double SUCCESS_POWER_LEVEL,
            out int SUCCESS_RX_PACKETS,
            out double SUCCESS_PER,
            out double[] BIT_ERROR_RATE,
            out double[] POWER_LEVELS,
            out int[] RX_PACKETS,
            out double[] PACKET_ERROR_RATE)
        {
            // Every out parameter is given a value before any hardware call, so an early exception
            // still leaves the caller with defined outputs.
            errorMessage = "";

            // -999 is the marker for "no passing level"; it stays in the SUCCESS_* outputs when
            // the sweep never meets the BER limit.
            SUCCESS_BER = -999.0;
            SUCCESS_POWER_LEVEL = -999.0;
            SUCCESS_RX_PACKETS = -999;
            SUCCESS_PER = -999.0;
            // Empty arrays rather than null, so a failed run still hands back arrays of length
            // zero.
            BIT_ERROR_RATE = new double[0];
            PACKET_ERROR_RATE = new double[0];
            POWER_LEVELS = new double[0];
            RX_PACKETS = new int[0];

            int arrayLength = 0;

            //To Put global BER Search loop sign some places
            rxTestType = RX_TEST_TYPE;

            // Only a tester that implements IOptionalConfigInfo can supply an LT address; any
            // other tester falls back to 0.
            if (BTTestBox_NonSignaling is IOptionalConfigInfo)
            {
                foreach (IOptionalConfigInfo_ItemInfo item in ((IOptionalConfigInfo)BTTestBox_NonSignaling).GetItemInfoList())
                {
                    // Each non-matching item resets the address to 0 and the first "LT ADDRESS"
                    // match ends the loop, so the last assignment wins. If the item list is empty
                    // the loop body never runs and ltAddressToUse keeps whatever value it already
                    // had.
                    if (item.name.ToUpper() == "LT ADDRESS")
                    {
                        // byte.Parse throws on a value outside 0–255 or on non-numeric text; that
                        // exception is not inside the try below, so it leaves the method.
                        ltAddressToUse = byte.Parse(item.defaultValue.ToString());
                        break;
                    }
                    else
                    {
                        ltAddressToUse = 0x00;
                    }
                }
            }
            else
            {
                ltAddressToUse = 0x00;
            }
            


            #region RF switch path


            try
            {

                // The switch is set even for NONE; only the calibration path name is limited to
                // real paths.
                SetRFSwitchPath(SWITCHBOX_PATH);

                // With NONE the calibration path name keeps its previous value instead of being
                // overwritten with "NONE".
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
#endregion

                #region Instance Declaration and PER formula Declaration


                //Both tries have same general diagal for same purpose, but diff mode.

                //Bit Error Data must be clearned up when start test
                BTRxStatsChannel testBTRxStatsChannel = new BTRxStatsChannel();

                // With no tester instance the modulation step is skipped and the run continues on
                // whatever the generator is already set to.
                if (BTTestBox_NonSignaling != null)
                {
                    // The cast between the two packet-type enums works by underlying numeric
                    // value, so both enums must keep matching values for each packet type.
                    BTTestBox_NonSignaling.VSGModulationSet((RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE, false);
                }


                // These lines start a per-test table in the log; each measurement later adds one
                // row of power, BER, access errors over received packets, and pass or fail.
                TestResource.QTALogMgr.Log(" ");
                TestResource.QTALogMgr.Log(QTMInfo.CurrentTestName);
                TestResource.QTALogMgr.Log(string.Format(@"RX Channel : {0}", RX_CHANNEL));

                TestResource.QTALogMgr.Log(string.Format(@"Power" + "\t" + "BER" + "\t" + "Bad/Total" + "\t" + "result"));
                TestResource.QTALogMgr.Log(string.Format(@"---------" + "\t" + "------" + "\t" + "--------------" + "\t" + "------"));

                #endregion

                #region CheckForAnyStopAbortMsg


                #region If scenario - used to Test specific power level
                // Equal start and stop powers turn the test into a single go/no-go measurement;
                // the direction checks and BER_waterfall are skipped entirely.
                if (SEARCH_POWER_START == SEARCH_POWER_STOP)
                {
                    //Declare a variable to hold the Power level (double) - used in for loop
                    double testLevel = -999.0;

                    
                    //QMSL RX Burst COmmand Config
                    dutInterface.HCIReset();
                    // The RF chain command is sent after the HCI reset and before burst
                    // configuration, the same order BER_waterfall uses.
                    if (RFChainEnabled)
                    {
                        //BT RF chain config
                        dutInterface.BT_SET_RF_CHAIN((Byte)TxChain, (Byte)RxChain);
                    }
                    dutInterface.RXBurstConfig(NUMBER_OF_PACKETS);

                    // testLevel comes back as the BER at that power and testBTRxStatsChannel as
                    // the packet counts; both are passed by ref and overwritten by the call.
                    SetPowerAndGetBERWithPacketsNum(PACKET_TYPE, SEARCH_POWER_START, NUMBER_OF_PACKETS, RX_CHANNEL, ref testLevel, ref testBTRxStatsChannel);

                    // A BER equal to the limit counts as a pass; only a value strictly above it
                    // fails.
                    var strResult = (testLevel > QTMInfo.ParamUL("SUCCESS_BER")) ? "Fail" : "Pass";
                    TestResource.QTALogMgr.Log(string.Format(@"{0:0.00}" + "\t" + "{1:0.00000000}" + "\t" 
                        + "{2:0}/{3:0}" + "\t\t" + "{4}", SEARCH_POWER_START, testLevel, 
                        testBTRxStatsChannel.packetAccessError, testBTRxStatsChannel.packetReceived, strResult));

                    // Record Test Parameters and Result
                    BIT_ERROR_RATE = new double[1];
                    PACKET_ERROR_RATE = new double[1];
                    POWER_LEVELS = new double[1];
                    RX_PACKETS = new int[1];
                    BIT_ERROR_RATE[0] = testLevel;
                    POWER_LEVELS[0] = SEARCH_POWER_START;
                    // Good packets are received packets minus access errors. With 500 requested,
                    // 480 received and 10 errors, this gives 470 good packets.
                    RX_PACKETS[0] = (int)(testBTRxStatsChannel.packetReceived - testBTRxStatsChannel.packetAccessError);
                    // PER compares good packets with the number requested, not with the number
                    // received: (500 - 470) / 500 * 100 = 6 percent. The division is floating
                    // point, so a packet count of 0 gives NaN or infinity rather than an
                    // exception.
                    PACKET_ERROR_RATE[0] = (double)(NUMBER_OF_PACKETS - RX_PACKETS[0]) / (double)NUMBER_OF_PACKETS * 100.0;
                    // In single-level mode the one measurement is reported as the success values
                    // whether it passed or failed.
                    SUCCESS_BER = BIT_ERROR_RATE[0];
                    SUCCESS_POWER_LEVEL = POWER_LEVELS[0];
                    SUCCESS_RX_PACKETS = RX_PACKETS[0];
                    SUCCESS_PER = PACKET_ERROR_RATE[0];

                    
                    // The finally block still runs after this return, so the generator is disabled
                    // and the DUT reset here too.
                    return true;

                }

                #endregion

                #region If - To Fjunte the Operation for EBR sensitivity search and find the  Sensitivity level with BER

                // The sign sets the sweep direction in BER_waterfall: 1 lowers the power each step
                // (sensitivity), and -1 raises it (max input).
                if (RX_TEST_TYPE == RxTestType.Sensitivity)
                {
                    globalBERLoopSign = 1;
                    if (SEARCH_POWER_START < SEARCH_POWER_STOP)
                    {
                        // A sensitivity sweep only moves downward, so a start below the stop could
                        // never reach the stop condition in the intended direction.
                        throw (new BTException("For sensitivity test, start power needs to be bigger than stop power."));
                    }
                }
                else if (RX_TEST_TYPE == RxTestType.MaxInput)
                {
                    // Max input sweeps upward from a low start toward a high stop.
                    globalBERLoopSign = -1;
                    if (SEARCH_POWER_START > SEARCH_POWER_STOP)
                    {
                        throw (new BTException("For max input test, start power needs to be smaller than stop power."));
                    }

                }
                else
                {
                    // Any other test type is rejected before the DUT is configured for a sweep.
                    throw (new BTException("The receiver test type is not supported."));
                }
                #endregion



                // Get BER with the specified NUMBER_OF_PACKETS and return generic Lists for results.
                Tuple<double, double, int, double, Tuple<List<double>, List<double>, List<int>, List<double>>> berWaterFall =
                    BER_waterfall(PACKET_TYPE, SEARCH_POWER_START, SEARCH_POWER_STOP, NUMBER_OF_PACKETS, RX_CHANNEL, POWER_RESOLUTION, RFChainEnabled, TxChain, RxChain);

                // Item1 to Item4 hold the last passing point, or -999 markers when none passed;
                // Item5 holds the per-point lists.
                SUCCESS_BER = berWaterFall.Item1;
                SUCCESS_POWER_LEVEL = berWaterFall.Item2;
                SUCCESS_RX_PACKETS = berWaterFall.Item3;
                SUCCESS_PER = berWaterFall.Item4;
                List<double> rBERWater = berWaterFall.Item5.Item1;
                List<double> rPowerWater = berWaterFall.Item5.Item2;
                List<int> rRXPackets = berWaterFall.Item5.Item3;
                List<double> rPERWater = berWaterFall.Item5.Item4;




                // Record Test Parameters and Result
                arrayLength = rBERWater.Count;

                // All four lists grow together, one entry per measured level in BER_waterfall, so
                // a single length sizes all four arrays and index i refers to the same power level
                // in each.
                BIT_ERROR_RATE = new double[arrayLength];
                PACKET_ERROR_RATE = new double[arrayLength];
                POWER_LEVELS = new double[arrayLength];
                RX_PACKETS = new int[arrayLength];

                int i = 0;
                foreach (double berValue in rBERWater)
                {
                    BIT_ERROR_RATE[i] = berValue;
                    i++;
                }
                i = 0;
                foreach (double powValue in rPowerWater)
                {
                    POWER_LEVELS[i] = powValue;
                    i++;
                }
                i = 0;
                foreach (int rxPkt in rRXPackets)
                {
                    RX_PACKETS[i] = rxPkt;
                    i++;
                }
                i = 0;
                foreach (double perValue in rPERWater)
                {
                    PACKET_ERROR_RATE[i] = perValue;
                    i++;
                }

                #endregion
            }
            catch (Exception e)
            {
                // The abort exception from BER_waterfall and the direction-validation exceptions
                // all end up here and make the method return false.
                SetAndPrintExceptionError(out errorMessage, e, "Measure_RxSensitivity()");
                return false;
            }
            finally
            {
                // Cleanup runs on every exit path, including the single-level return and after the
                // catch has already returned false.
                try
                {
                    string vsgErrorMessage;
                    TesterVsgEnable(out vsgErrorMessage, false,0);
                    // An error recorded earlier takes priority; the generator's own message is
                    // used only when nothing else failed.
                    if (string.IsNullOrEmpty(errorMessage))
                        errorMessage = vsgErrorMessage;
                    // Sets the burst packet count to 0 before the final HCI reset, leaving the DUT
                    // out of burst receive mode.
                    dutInterface.RXBurstConfig(0);
                    dutInterface.HCIReset();
                }
                catch (Exception e)
                {
                    // An exception during cleanup replaces errorMessage but does not change the
                    // value the method returns.
                    SetAndPrintExceptionError(out errorMessage, e, "Measure_RxSensitivity()");
                }
            }

            return true;

        }

        /// <summary>
        /// Runs the stepped sweep and returns a nested tuple: the last passing BER, power,
        /// good-packet count and PER, then lists of BER, power, good packets and PER for every
        /// measured level in measurement order.
        /// </summary>
        private Tuple<double, double, int, double, Tuple<List<double>, List<double>, List<int>, List<double>>>
            BER_waterfall(BlueTooth_PacketType packetType,
                              double startPower, double stopPower, int coursePktCount, int channel, double stepSize, bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain)
        {
            #region Vars
            double SUCCESS_BER = -999.0;
            double SUCCESS_POWER_LEVEL = -999.0;
            int SUCCESS_RX_PACKETS = -999;
            double SUCCESS_PER = -999.0;
            List<double> rBERWater = new List<double>();
            List<double> rPowerWater = new List<double>();
            List<int> rRXPackets = new List<int>();
            List<double> rPERWater = new List<double>();
            #endregion
            
            // The bound on the far side of the start is start plus the delta for sensitivity and
            // start minus the delta for max input. An rxTestType other than these two throws
            // before any DUT command is sent.
            double startPowerForSensitivitySearch = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            if (rxTestType == RxTestType.Sensitivity)
            {
                startPowerForSensitivitySearch = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            }
            else if (rxTestType == RxTestType.MaxInput)
            {
                startPowerForSensitivitySearch = startPower + deltaFromMaxStartPowerForSensitivitySearch * (-1);
            }
            else
            { throw new BTException(string.Format("Invalid test type: {0}", rxTestType)); }
            ////////////////////////////
            //
            // QMSL Configuration
            //
            ////////////////////////////

            dutInterface.HCIReset();
            if (RFChainEnabled)
            {
                //BT RF chain config
                dutInterface.BT_SET_RF_CHAIN((Byte)TxChain, (Byte)RxChain);
            }
            // The burst packet count is configured once here; the resets inside the loop do not
            // repeat this call.
            dutInterface.RXBurstConfig(coursePktCount);

            double currentPower = startPower;
            BTRxStatsChannel testBTRxStatsChannel = new BTRxStatsChannel();

            double testLevel = -999.0;
            // With sign 1 each step subtracts stepSize and with -1 it adds it. A stepSize of 0
            // keeps the power fixed, so only the stop/abort check can end the loop.
            double berSignTimesStep = globalBERLoopSign;

            // The pass threshold is read once for the whole sweep; the test method's attribute
            // declares 0.1 as the SUCCESS_BER upper limit.
            double successBER = QTMInfo.ParamUL("SUCCESS_BER");

            ////////////////////////////////////
            // Main Coarse Search Loop
            ////////////////////////////////////
            while (true)  // Number of Loops is conditional on testBER
            {
                // Check For Stop/Abort... 
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    // The exception leaves BER_waterfall without returning partial lists; the
                    // caller's catch turns it into a false result.
                    throw new BTException("User aborted the test");
                }

                SetPowerAndGetBERWithPacketsNum(packetType, currentPower, coursePktCount, channel, ref testLevel, ref testBTRxStatsChannel);
                dutInterface.HCIReset();                    // Reset after each measurement to clear stats

                // As in single-level mode, a BER equal to the threshold counts as a pass.
                var strResult = (testLevel > successBER) ? "Fail" : "Pass";

                TestResource.QTALogMgr.Log(string.Format(@"{0:0.00}" + "\t" + "{1:0.00000000}" + "\t"
                       + "{2:0}/{3:0}" + "\t\t", currentPower, testLevel,
                       testBTRxStatsChannel.packetAccessError, testBTRxStatsChannel.packetReceived) + strResult);


                ////////////////////////////////////////
                //
                // Check Pass Condition -
                // Record Successful data and adjust power
                //
                ////////////////////////////////////////
                if (strResult == "Pass")
                {
                    // Good packets and PER are computed against the requested count
                    // coursePktCount, just as in the single-level path.
                    int rxPackets = (int)(testBTRxStatsChannel.packetReceived - testBTRxStatsChannel.packetAccessError);
                    double perValue = ((double)(coursePktCount - rxPackets) / (double)coursePktCount) * 100.0;

                    // The success values are overwritten on each pass, so after the sweep they
                    // describe the last passing level reached, not the first.
                    SUCCESS_BER = testLevel;
                    SUCCESS_POWER_LEVEL = currentPower;
                    SUCCESS_RX_PACKETS = rxPackets;
                    SUCCESS_PER = perValue;
                    rBERWater.Add(testLevel);
                    rPowerWater.Add(currentPower);
                    rRXPackets.Add(rxPackets);
                    rPERWater.Add(perValue);

                    currentPower = currentPower - berSignTimesStep * stepSize;
                }
                else
                {
                    // A failing level is still added to the curve, and the sweep keeps stepping in
                    // the same direction instead of stopping at the first failure.
                    int rxPackets = (int)(testBTRxStatsChannel.packetReceived - testBTRxStatsChannel.packetAccessError);
                    double perValue = ((double)(coursePktCount - rxPackets) / (double)coursePktCount) * 100.0;
                    rBERWater.Add(testLevel);
                    rPowerWater.Add(currentPower);
                    rRXPackets.Add(rxPackets);
                    rPERWater.Add(perValue);
                    currentPower = currentPower - berSignTimesStep * stepSize;
                }

                //Check stop power
                if (rxTestType == RxTestType.Sensitivity)
                {
                    // Sensitivity example: start -70, stop -90, step 1 measures -70, -71, …, -90.
                    // After -90 the power becomes -91, which is below the stop, so 21 points are
                    // returned.
                    if (currentPower < stopPower)
                    {
                        Tuple<List<double>, List<double>, List<int>, List<double>> rBER = new Tuple<List<double>, List<double>, List<int>, List<double>>(rBERWater, rPowerWater, rRXPackets, rPERWater);
                        Tuple<double, double, int, double, Tuple<List<double>, List<double>, List<int>, List<double>>> rBER_2lis = new Tuple<double, double, int, double, Tuple<List<double>, List<double>, List<int>, List<double>>>(SUCCESS_BER, SUCCESS_POWER_LEVEL, SUCCESS_RX_PACKETS, SUCCESS_PER, rBER);
                        return rBER_2lis;
                    }
                    else if (currentPower > startPowerForSensitivitySearch)
                    {
                        Tuple<List<double>, List<double>, List<int>, List<double>> rBER = new Tuple<List<double>, List<double>, List<int>, List<double>>(rBERWater, rPowerWater, rRXPackets, rPERWater);
                        Tuple<double, double, int, double, Tuple<List<double>, List<double>, List<int>, List<double>>> rBER_2lis = new Tuple<double, double, int, double, Tuple<List<double>, List<double>, List<int>, List<double>>>(SUCCESS_BER, SUCCESS_POWER_LEVEL, SUCCESS_RX_PACKETS, SUCCESS_PER, rBER);
                        return rBER_2lis;
                    }
                }
                else if (rxTestType == RxTestType.MaxInput)
                {
                    // Max input example: start -20, stop -10, step 1 measures -20 through -10. The
                    // next value, -9, is above the stop and ends the sweep with 11 points.
                    if (currentPower > stopPower)
                    {
                        Tuple<List<double>, List<double>, List<int>, List<double>> rBER = new Tuple<List<double>, List<double>, List<int>, List<double>>(rBERWater, rPowerWater, rRXPackets, rPERWater);
                        Tuple<double, double, int, double, Tuple<List<double>, List<double>, List<int>, List<double>>> rBER_2lis = new Tuple<double, double, int, double, Tuple<List<double>, List<double>, List<int>, List<double>>>(SUCCESS_BER, SUCCESS_POWER_LEVEL, SUCCESS_RX_PACKETS, SUCCESS_PER, rBER);
                        return rBER_2lis;
                    }
                    else if (currentPower < startPowerForSensitivitySearch)
                    {
                        // Leaves the loop instead of returning directly; the tuple built after the
                        // loop carries the same data as the other exits.
                        break;
                    }
                }
            }

            // All exits package the same lists and last passing values, so callers cannot tell
            // which bound ended the sweep.
            Tuple<List<double>, List<double>, List<int>, List<double>> rBERR = new Tuple<List<double>, List<double>, List<int>, List<double>>(rBERWater, rPowerWater, rRXPackets, rPERWater);
            Tuple<double, double, int, double, Tuple<List<double>, List<double>, List<int>, List<double>>> rBER_2l = new Tuple<double, double, int, double, Tuple<List<double>, List<double>, List<int>, List<double>>>(SUCCESS_BER, SUCCESS_POWER_LEVEL, SUCCESS_RX_PACKETS, SUCCESS_PER, rBERR);
            return rBER_2l;
        }
        #endregion
    }
}
