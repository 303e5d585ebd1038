/*
 * Measures the power a Bluetooth device under test puts out in 1 MHz slots around its carrier,
 * using a spectrum analyzer. The public test method first builds the list of frequencies and -999
 * placeholder powers from the channel, modulation and PHY. It then resets the device, starts a
 * continuous transmission and sets up the analyzer, and hands the list to MeasureAcp. MeasureAcp
 * walks the list and sends each point to an LE, BR or EDR single-point routine. The LE routine
 * picks reference level and attenuation by the point's MHz distance from the carrier through the
 * SetRefLevel helpers, max-holds several sweeps and sums marker readings into one band power.
 * acpOptimized and allChannels are stored on the instance by the test method and read later by
 * MeasureAcp and the LE routine, so those must run after it.
 */
using System;
using System.Linq;
using System.Diagnostics;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.PowerSupply;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.CTE.BT;
namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        /// <summary>
        /// Runs one whole measurement. It returns true once the list is measured and the device
        /// reset again. It returns false if the device interface is missing or any step throws,
        /// with the reason in errorMessage. FREQUENCY holds each point in MHz and POWER_LEVEL the
        /// power measured there.
        /// </summary>
        [QTMTest(Description = "QHS Tx Test for EVM measurement using Matlab scripts")]
        [QTMParameter(ArgumentName = "PACKET_TYPE",
              DefaultValue = "BT_DH5",
              DisplayHint = DisplayHints.ENUM_LIST,
              Description = "Bluetooth Packet Type")]
        [QTMParameter(ArgumentName = "DATA_RATE",
              DefaultValue = "LE_HS_2M",
              IOType = ParameterIOType.Input,
              UnitOfMeasure = "",
              DisplayHint = DisplayHints.ENUM_LIST,
              Description = "LE PHY options")]
        [QTMParameter(ArgumentName = "MODULATION_TYPE",
              DefaultValue = "BR_EDR",
              IOType = ParameterIOType.Input,
              DisplayHint = DisplayHints.ENUM_LIST,
              Description = "Modulation Type")]
        [QTMParameter(ArgumentName = "OPTIMIZED",
            DefaultValue = "No",
            DisplayHint = DisplayHints.TRUEFALSE,
            Description = "if enabled, band power is measured for >4 MHZ")]


        [QTMParameter(ArgumentName = "FREQUENCY",
              DefaultValue = "",
              IOType = ParameterIOType.Output,
              DisplayHint = DisplayHints.NORMAL,
              Description = "Frequency for plotting")]

        [QTMParameter(ArgumentName = "errorMessage",
              DefaultValue = "",
              IOType = ParameterIOType.Output,
              DisplayHint = DisplayHints.NORMAL,
              Description = "error message from test")]

        [QTMParameter(ArgumentName = "ALLCHANNELS",
            DefaultValue = "Yes",
            DisplayHint = DisplayHints.TRUEFALSE,
            Description = "Yes = ALL channels , No = only +-3MHz/6Mhz")]

        [QTMParameter(ArgumentName = "ExpectedPowerLevel",
              DefaultValue = "14",
              IOType = ParameterIOType.Input,
              DisplayHint = DisplayHints.NORMAL,
              UnitOfMeasure = "dBm",
              Description = "Expected Max power level, reference level will offset based on channel "
                            + "offset +10, 0, 0, -8, -15")]

        [QTMParameter(ArgumentName = "POWER_LEVEL",
              DefaultValue = "",
              IOType = ParameterIOType.Output,
              DisplayHint = DisplayHints.NORMAL,
              UnitOfMeasure = "dBm",
              NumberOfElements = 7,
              UpperLimit = "-30,-20,14,14,14,-20,-30",
              LowerLimit = "-70,-70,-70,-70,-70,-70,-70",
              Description = "Array of ACP power values")]

        [QTMParameter(ArgumentName = "TX_CHANNEL",
              DefaultValue = "0",
              IOType = ParameterIOType.Input,
              DisplayHint = DisplayHints.NORMAL,
              Description = "TX Channel,only even channel in BLE")]
        [QTMParameter(ArgumentName = "TX_POWER_LEVEL",
              DefaultValue = "9",
              IOType = ParameterIOType.Input,
              DisplayHint = DisplayHints.NORMAL,
              Description = "TX Power level (0-9)")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH",
              DefaultValue = "NONE",
              IOType = ParameterIOType.Input,
              DisplayHint = DisplayHints.ENUM_LIST,
              Description = "RF Switch Path Type")]
        [QTMParameter(ArgumentName = "RFChainEnabled",
              DefaultValue = "No",
              IOType = ParameterIOType.Input,
              UnitOfMeasure = "",
              DisplayHint = DisplayHints.TRUEFALSE,
              Description = "Plesae select RF Chain is enabled or not")]
        [QTMParameter(ArgumentName = "TxChain",
                      DefaultValue = "1",
                      IOType = ParameterIOType.Input,
                      DisplayHint = DisplayHints.ENUM_LIST,
                      Description = "Select Tx ChainID ")]
        [QTMParameter(ArgumentName = "RxChain",
                        DefaultValue = "1",
                        IOType = ParameterIOType.Input,
                        DisplayHint = DisplayHints.ENUM_LIST,
                        Description = "Select Rx ChainID")]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH",
              DefaultValue = "37",
              IOType = ParameterIOType.Input,
              DisplayHint = DisplayHints.NORMAL,
              Description = "BLE payload length")]
        //parameter taken from kernal script
        public bool Measure_ACP_SPECAN(
           int TX_CHANNEL,
           int TX_POWER_LEVEL,
           int PACKET_PAYLOAD_LENGTH,
           RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
           bool RFChainEnabled,
           VSRFChainID TxChain,
           VSRFChainID RxChain,
           ModulationType MODULATION_TYPE,
           LePhyTypeEnum DATA_RATE,
           BlueTooth_PacketType PACKET_TYPE,
           double ExpectedPowerLevel,
           bool OPTIMIZED,
           bool ALLCHANNELS,
           out double[] POWER_LEVEL,
           out double[] FREQUENCY,
           out string errorMessage)
        {
             // These options are stored on the instance because MeasureAcp and
             // Measure_LEACP_1Channel read them from fields rather than taking them as arguments.
             errorMessage = "";
            this.acpOptimized = OPTIMIZED;
            this.allChannels = ALLCHANNELS;
            this.phyType = DATA_RATE;

            // For BLE and QHS the channel index is doubled into a MHz offset from 2402, since
            // those channels are spaced 2 MHz apart. For example, channel 5 becomes 10, a carrier
            // at 2412 MHz. BR/EDR indexes are already 1 MHz steps.
            if (MODULATION_TYPE != ModulationType.BR_EDR)
                TX_CHANNEL *= 2;

            // The payload length is kept as a uint for the QHS command and narrowed to a byte for
            // the enhanced LE command below.
            uint packetPayloadLength = (uint)PACKET_PAYLOAD_LENGTH;
            // This 81 is replaced in every branch below; it only matches the all-channels count.
            int mNumOfFrequencies = 4 + 3 + 74; // Set to use 81 points from 2401Mhz to 2481Mhz
            //set number of frequency span to be tested
            if (allChannels)
            {
                mNumOfFrequencies = 81; //Store the number of frequency to test
            }
            else
            {
                // Without all channels, BR/EDR and LE 1M cover ±3 MHz around the carrier (7
                // points). Every other PHY covers ±6 MHz (13 points).
                if (MODULATION_TYPE == ModulationType.BR_EDR)
                {
                    mNumOfFrequencies = 7;
                }
                else if (DATA_RATE == LePhyTypeEnum.LE_1M_PHY)
                {
                    mNumOfFrequencies = 7;
                }
                else
                {
                    mNumOfFrequencies = 13;
                }
            }

            // Only FREQUENCY survives from this setup: POWER_LEVEL is replaced by the array
            // MeasureAcp allocates through its out parameter.
            POWER_LEVEL = new double[mNumOfFrequencies];
            FREQUENCY = new double[mNumOfFrequencies];

            if (allChannels)
            {
                for (int k = 0; k < mNumOfFrequencies; k++)
                {
                    POWER_LEVEL[k] = -999;
                    // The all-channels list is 2401 to 2481 MHz, one point per MHz, whatever the
                    // channel.
                    FREQUENCY[k] = 2401 + k;
                }
            }
            else
            {
                if (MODULATION_TYPE == ModulationType.BR_EDR)
                {
                    for (int k = 0; k < mNumOfFrequencies; k++)
                    {
                        POWER_LEVEL[k] = -999;
                        // Example: BR/EDR channel 10 gives 2409 to 2415 MHz, centred on the 2412
                        // MHz carrier.
                        FREQUENCY[k] = 2402 + TX_CHANNEL - 3 + k;
                    }
                }
                else if (DATA_RATE == LePhyTypeEnum.LE_1M_PHY)
                {
                    for (int k = 0; k < mNumOfFrequencies; k++)
                    {
                        POWER_LEVEL[k] = -999;
                        FREQUENCY[k] = 2402 + TX_CHANNEL - 3 + k;
                    }
                }
                else
                {
                    for (int k = 0; k < mNumOfFrequencies; k++)
                    {
                        POWER_LEVEL[k] = -999;
                        // Example: LE 2M with doubled channel 10 gives 2406 to 2418 MHz, six
                        // points each side of 2412.
                        FREQUENCY[k] = 2402 + TX_CHANNEL - 6 + k;
                    }
                }
            }
            // Any exception from the switch, device or analyzer calls below ends in the catch,
            // which reports it and returns false.
            try
            {
                // set the switch box if it was plugged in
                SetRFSwitchPath(SWITCHBOX_PATH);
                // A path name reaches the analyzer side through specANPathname only when one is
                // chosen; with NONE the field keeps whatever value it had.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                    specANPathname = SWITCHBOX_PATH.ToString(); // to be passed to the instrument class

                // Reset DUT so that everything is back on front facing antenna
                if (dutInterface == null)
                {
                    // This check comes after the switch path is set, so the switch box has already
                    // been moved when this error returns.
                    SetAndPrintError(out errorMessage, "dutInterface is null.  Please run BTDUT_Connect()");
                    return false;
                }

                dutInterface.HCIReset(); // can move this outside of script so test is flexible with DVT state vs NonSignalling mode

                // The chain IDs are narrowed to bytes and sent only when RFChainEnabled is set;
                // the same pair is sent again after the measurement.
                if (RFChainEnabled)
                {
                    dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);
                }

                // Start TX
                switch (MODULATION_TYPE)
                {
                    case ModulationType.BR_EDR:
                        // BR/EDR sends pseudo-random payload bursts of PACKET_TYPE at
                        // TX_POWER_LEVEL narrowed to a byte.
                        dutInterface.StartTXBurst(TX_CHANNEL, PACKET_TYPE, BlueTooth_TransmittPatternPayload.PSEUDO_RANDOM, (byte)TX_POWER_LEVEL,
                                        new byte[] { 0xbd, 0x35, 0x9c, 0xbd, 0x35, 0x9c }, false);
                        break;
                    case ModulationType.BLE:
                    case ModulationType.QHS:

                        // The four standard LE PHYs use the enhanced LE transmit command, which
                        // takes no power level. Any other DATA_RATE, such as the default LE_HS_2M,
                        // goes to the QHS production test command, which does take TX_POWER_LEVEL.
                        if ((phyType == LePhyTypeEnum.LE_1M_PHY) || (phyType == LePhyTypeEnum.LE_2M_PHY) ||(phyType == LePhyTypeEnum.LE_Coded_PHY_S2) || (phyType == LePhyTypeEnum.LE_Coded_PHY_S8))
                        {
                            // Here the payload length is cast to a byte, so values above 255 wrap.
                            dutInterface.BT_LE_ENHANCED_TX_Command(TX_CHANNEL, (byte)packetPayloadLength, BT_LE_TransmittPatternPayload.PN_9, DATA_RATE);
                        }
                        else
                        {
                            dutInterface.BT_QHS_PROD_TEST_TX_Command(TX_CHANNEL, packetPayloadLength, BT_LE_TransmittPatternPayload.PN_9, DATA_RATE, 0, TX_POWER_LEVEL);
                        }

                        break;
                }

                // Gives the transmission 200 ms to run before the analyzer is reset and
                // configured.
                System.Threading.Thread.Sleep(200);
                // Analyzer Settings
                #region Analyzer Configuration
                SADevice.Reset();

                // The SMP detector and MHz units chosen here stay in force for every sweep that
                // follows.
                DetectionTypeOption detector = DetectionTypeOption.SMP;
                SAFrequencyUnit frequencyUnit = SAFrequencyUnit.MHZ;

                #endregion Analyzer Configuration
                #region Detector_sweeptime_RBW_VBW
                SADevice.SetDetectorType(detector);
                #endregion
                #region SPAN_SWEEPTIME_
                // Single sweeps for streamlining device settings until they are needed
                SADevice.SetSingleSweep();
                // Amplitudes are read in dBm, which the linear power sum in Measure_LEACP_1Channel
                // relies on.
                SAAmplitudeUnit AMPLITUDE_UNITS = SAAmplitudeUnit.DBM;
                SADevice.SetAmplUNIT(AMPLITUDE_UNITS);
                // This only logs the level from index 3; the level actually applied is set per
                // point later by the SetRefLevel helpers.
                DebugMessage.Write(this.logWindowName, string.Format("Reference Level: {0}" +
                    "{1}",
                        (ExpectedPowerLevel + channelOffsetRefLevel[3]), AMPLITUDE_UNITS), TraceLevel.Info);

                // Need to set RBW before VBW due to quirk with the way RBW and VBW are set/related for this device 
                SADevice.SetResBW(0.1, SAFrequencyUnit.MHZ);
                // A 100 kHz resolution bandwidth matches the 0.1 MHz marker step used in the LE
                // band power sum. The ratio of 3 keeps VBW at three times RBW.
                SADevice.SetVidBW(0.3, SAFrequencyUnit.MHZ);
                SADevice.SetVbwRbwRatio(3);
                SADevice.SetSweepTimeAuto(); //Set sweep time to auto before span
                // LE and QHS use a 1 MHz span centred on each point, which holds the ten markers
                // placed from -0.45 to +0.45 MHz. The LE routine later cuts the sweep time to 3.5
                // ms.
                if (MODULATION_TYPE != ModulationType.BR_EDR)
                {
                    SADevice.SetFreqSpan(1, SAFrequencyUnit.MHZ);
                    SADevice.SetSweepTimeMS(100.0);
                }
                else
                {
                    // Packet types ordered before BT_2_DH1 are treated as basic rate; only those
                    // get the 100 ms sweep here.
                    if (PACKET_TYPE < BlueTooth_PacketType.BT_2_DH1)
                    {
                        SADevice.SetSweepTimeMS(100.0);
                    }
                    // All BR/EDR points are taken in zero span.
                    SADevice.SetFreqSpan(0, SAFrequencyUnit.MHZ);
                }

                #endregion SPAN_SWEEPTIME_

                // Because out parameters alias the caller's variable, the array MeasureAcp
                // allocates replaces the -999 array at once. If MeasureAcp throws partway,
                // POWER_LEVEL keeps that partial array, whose unreached entries are 0.
                // errorMessage is also overwritten, and the returned bool is not checked.
                MeasureAcp(TX_CHANNEL, ExpectedPowerLevel, MODULATION_TYPE, PACKET_TYPE, FREQUENCY, out POWER_LEVEL, out errorMessage);

                // Reset DUT so that everything is back on front facing antenna
                dutInterface.HCIReset(); // can move this outside of script so test is flexible with DVT state vs NonSignalling mode
                // Resets the device again after measuring and reapplies the same chain selection.
                if (RFChainEnabled)
                {
                    dutInterface.BT_SET_RF_CHAIN((byte)TxChain, (byte)RxChain);
                }
                return true;
            }
            catch (Exception ex)
            {
                // This also catches the user-abort exception thrown while measuring; in that case
                // the second HCIReset above is skipped.
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_ACP_SPECAN()");
                return false;
            }
        }

        /// <summary>
        /// Measures every point and returns the powers in a new array. It always returns true and
        /// signals failure only by throwing. In all-channels mode it ignores FrequencyList and
        /// measures 2401 + j for 81 points. Otherwise it measures each FrequencyList entry
        /// truncated to whole MHz.
        /// </summary>
        private bool MeasureAcp(
              int TX_CHANNEL,
              double ExpectedPowerLevel,
              ModulationType MODULATION_TYPE,
              BlueTooth_PacketType PacketType,
              double[] FrequencyList,
              out double[] ACP_POWER_LEVEL,
              out string errorMessage)
        {
            errorMessage = "";
            // Each single-point routine must assign power through its out parameter, so the -999
            // start value is never stored.
            Double power = -999;
            int mNumOfFrequencies = 4 + 3 + 74;
            // The 81-element array is used as is in all-channels mode and replaced in the other
            // branch.
            ACP_POWER_LEVEL = new Double[mNumOfFrequencies];

            // Single sweep and view A are set once here; the LE routine then switches the display
            // to max hold for each point.
            SADevice.SetSingleSweep();
            SADevice.SetDisplayType(DisplayOption.VIEW_A);

            DebugMessage.Write(this.debugWindowName, "=============================");
            // The logged carrier assumes TX_CHANNEL is already a MHz offset, that is, doubled for
            // LE by the caller.
            DebugMessage.Write(this.debugWindowName, "ACP Frequency : " + (TX_CHANNEL + 2402) + "MHz");
            DebugMessage.Write(this.debugWindowName, "=============================");
            DebugMessage.Write(this.debugWindowName, "Frequency      Power");
            if (allChannels)
            {
                for (int j = 0; j < mNumOfFrequencies; j++)
                {
                    // Abort is polled before each point, so a stop request ends the list within
                    // one measurement. The exception reaches the caller's catch.
                    if (QTMInfo.CheckForAnyStopAbortMsg)
                    {
                        throw new WCNCustomException("Test Aborted by user");
                    }
                    // The point is marked -999 before measuring. If the routine throws, the point
                    // in progress reads -999 and later ones stay 0.
                    ACP_POWER_LEVEL[j] = -999;

                    if (MODULATION_TYPE != ModulationType.BR_EDR)
                    {
                        Measure_LEACP_1Channel(TX_CHANNEL, 2401 + j, ExpectedPowerLevel, out power);
                    }
                    else
                    {

                        // Basic rate or EDR is chosen by packet type order, as in the analyzer
                        // setup; the EDR routine also needs the packet type.
                        if (PacketType < BlueTooth_PacketType.BT_2_DH1)
                        {
                            Measure_BR_1Channel(TX_CHANNEL, 2401 + j, ExpectedPowerLevel, out power);
                        }
                        else
                        {
                            Measure_EDR_1Channel(TX_CHANNEL, 2401 + j, PacketType, ExpectedPowerLevel, out power);
                        }
                    }
                    ACP_POWER_LEVEL[j] = power;
                    DebugMessage.Write(this.debugWindowName, "=====================================");
                    // The power is rounded to three decimals only for the log; the array keeps the
                    // routine's value.
                    DebugMessage.Write(this.debugWindowName, (2401 + j).ToString() + "MHz     "
                                                            + Math.Round(power, 3).ToString() + "dBm");
                    DebugMessage.Write(this.debugWindowName, "=====================================");
                }
            }
            else //if there is none channel selected to check, only frequency will be checked on the channel configured
            {
                // Sized to match the caller's list, which is 7 or 13 entries long.
                ACP_POWER_LEVEL = new Double[FrequencyList.Length];

                for (int j = 0; j < FrequencyList.Length; j++)
                {
                    if (QTMInfo.CheckForAnyStopAbortMsg)
                    {
                        throw new WCNCustomException("Test Aborted by user");
                    }
                    ACP_POWER_LEVEL[j] = -999;

                    if (MODULATION_TYPE != ModulationType.BR_EDR)
                    {
                        // The cast truncates the frequency, so the list is expected to hold whole
                        // MHz values.
                        Measure_LEACP_1Channel(TX_CHANNEL, (int)FrequencyList[j], ExpectedPowerLevel, out power);
                    }
                    else
                    {
                        if (PacketType < BlueTooth_PacketType.BT_2_DH1)
                        {
                            Measure_BR_1Channel(TX_CHANNEL, (int)FrequencyList[j], ExpectedPowerLevel, out power);
                        }
                        else
                        {
                            Measure_EDR_1Channel(TX_CHANNEL, (int)FrequencyList[j], PacketType, ExpectedPowerLevel, out power);
                        }
                    }
                    ACP_POWER_LEVEL[j] = power;
                    DebugMessage.Write(this.debugWindowName, "=====================================");
                    DebugMessage.Write(this.debugWindowName, ((int)FrequencyList[j]).ToString() + "MHz     "
                                                            + Math.Round(power, 3).ToString() + "dBm");
                    DebugMessage.Write(this.debugWindowName, "=====================================");
                }
            }
            return true;
        }

        /// <summary>
        /// Measures one 1 MHz slot centred on frequency for an LE or QHS carrier at 2402 +
        /// TX_CHANNEL MHz, and returns its power in dBm rounded to two places. The analyzer
        /// settings are picked by the carrier-to-slot distance, the trace is max-held over ten
        /// sweeps, and ten marker readings are summed in linear power.
        /// </summary>
        private void Measure_LEACP_1Channel(int TX_CHANNEL, int frequency, double ExpectedPowerLevel, out double Power)
        {
            Power = -999;

            SetupLossInSpecAn(frequency, frequency);

            SADevice.SetCenterFreq(frequency, SAFrequencyUnit.MHZ);
            Int32 offsetChannel;

            // set channel ofsssets
            if (acpOptimized)
            {
                // The offset is positive when the slot lies below the carrier. Example: carrier
                // 2412, slot 2406 gives 6, which is above 4, so GetBandPower is used. Slot 2416
                // gives -4 and falls through to the marker method with the 4 MHz settings.
                offsetChannel = 2402 + TX_CHANNEL - frequency;

                if (Math.Abs(offsetChannel) > 4)
                {
                    DebugMessage.Write(this.debugWindowName, string.Format("Reference Level: {0} dB",
                        (ExpectedPowerLevel + channelOffsetRefLevel[4])), TraceLevel.Info);
                    // Far slots return here with GetBandPower's result at the index-4 reference
                    // level, skipping the level ladder, trigger and marker sum below.
                    Power = GetBandPower(TX_CHANNEL, frequency, ExpectedPowerLevel + channelOffsetRefLevel[4], Power);
                    return;
                }
            }

            // Distances of 0 to 3 MHz each use their own table index, and 4 MHz or more shares
            // index 4. Example: carrier 2412, slot 2410 gives 2, so SetRefLevel2MHzOffset is
            // called.
            if (2402 + TX_CHANNEL - frequency == 0)
                SetRefLevel0MHzOffset(ExpectedPowerLevel);
            else if (2402 + TX_CHANNEL - frequency == 1 || 2402 + TX_CHANNEL - frequency == -1)
                SetRefLevel1MHzOffset(ExpectedPowerLevel);
            else if (2402 + TX_CHANNEL - frequency == 2 || 2402 + TX_CHANNEL - frequency == -2)
                SetRefLevel2MHzOffset(ExpectedPowerLevel);
            else if (2402 + TX_CHANNEL - frequency == 3 || 2402 + TX_CHANNEL - frequency == -3)
                SetRefLevel3MHzOffset(ExpectedPowerLevel);
            else
                SetRefLevel4MHzOffset(ExpectedPowerLevel);

            // Video triggering at the -20 level starts each sweep when the displayed signal
            // crosses that level.
            SADevice.SetVideoTriggerMode(VideoTriggerMode.VIDEO, -20, true);



            // The 3.5 ms sweep overrides the 100 ms set by the caller. Max hold then keeps the
            // highest level at each trace point across the ten sweeps below.
            SADevice.SetSweepTimeMS(3.5);
            SADevice.SetDisplayType(DisplayOption.VIEW_A);
            SADevice.SetDisplayType(DisplayOption.MAX_HOLD_A);

            // try to make sure all of it is updated
            for (int i = 0; i < 10; i++)
            {
                SADevice.StartSweep();
                // Each wait is 1.2 times the reported sweep time, truncated to whole milliseconds:
                // 3.5 ms gives (int)4.2 = 4 ms.
                System.Threading.Thread.Sleep((int)(SADevice.GetSweepTimeMS() * 1.2));
            }

            Double BandPwrTrdLevel;
            Double BandPwr = 0;
            // Markers fall at f-0.45, f-0.35 … f+0.45 MHz, ten readings 0.1 MHz apart across the 1
            // MHz span.
            Double Startfreqvalue = (double)frequency - 0.45;
            for (int i = 0; i < 10; i++)
            {
                SADevice.SetMarker(SAAbsolutePosition.USER_DEFINED_FREQUENCY, SAPositionOffset.NONE, Startfreqvalue, FrequencyUnits);
                GetMarkerLevel(out BandPwrTrdLevel);
                // Each marker in dBm is converted to mW as 10^(dBm/10) and added. For example, ten
                // markers at -30 dBm add up to 0.01 mW, which the next step turns into -20 dBm.
                BandPwr = BandPwr + Math.Pow(10, (BandPwrTrdLevel / 10));
                Startfreqvalue = Startfreqvalue + 0.1;
            }

            BandPwr = Math.Log10(BandPwr) * 10;
            Power = BandPwr;
            Power = Math.Round(Power, 2);
            // Abort is checked once the slot is measured; the exception passes through MeasureAcp
            // to the test method's catch.
            if (QTMInfo.CheckForAnyStopAbortMsg)
            {
                throw new WCNCustomException("Test Aborted by user");
            }


        }

        /// <summary>
        /// Settings for slots 4 MHz or more from the carrier: reference level is ExpectedPowerLevel
        /// + channelOffsetRefLevel[4], attenuation is ExpectedPowerLevel +
        /// channelOffsetAttenuation[4].
        /// </summary>
        private void SetRefLevel4MHzOffset(double ExpectedPowerLevel)
        {
            DebugMessage.Write(debugWindowName, string.Format("Reference Level: {0} dB",
                        (ExpectedPowerLevel + channelOffsetRefLevel[4])), TraceLevel.Info);
            SADevice.SetRefLevel(ExpectedPowerLevel + channelOffsetRefLevel[4]);
            SADevice.SetAttLevel(ExpectedPowerLevel + channelOffsetAttenuation[4]);
        }

        /// <summary>
        /// Same pattern for a 3 MHz distance, using index 3 of both tables.
        /// </summary>
        private void SetRefLevel3MHzOffset(double ExpectedPowerLevel)
        {
            DebugMessage.Write(debugWindowName, string.Format("Reference Level: {0} dB",
                        (ExpectedPowerLevel + channelOffsetRefLevel[3])), TraceLevel.Info);
            SADevice.SetRefLevel(ExpectedPowerLevel + channelOffsetRefLevel[3]);
            SADevice.SetAttLevel(ExpectedPowerLevel + channelOffsetAttenuation[3]);
        }

        /// <summary>
        /// Same pattern for a 2 MHz distance, using index 2.
        /// </summary>
        private void SetRefLevel2MHzOffset(double ExpectedPowerLevel)
        {
            DebugMessage.Write(debugWindowName, string.Format("Reference Level: {0} dB",
                        (ExpectedPowerLevel + channelOffsetRefLevel[2])), TraceLevel.Info);
            SADevice.SetRefLevel(ExpectedPowerLevel + channelOffsetRefLevel[2]);
            SADevice.SetAttLevel(ExpectedPowerLevel + channelOffsetAttenuation[2]);
        }

        /// <summary>
        /// Same pattern for a 1 MHz distance, using index 1.
        /// </summary>
        private void SetRefLevel1MHzOffset(double ExpectedPowerLevel)
        {
            DebugMessage.Write(debugWindowName, string.Format("Reference Level: {0} dB",
                        (ExpectedPowerLevel + channelOffsetRefLevel[1])), TraceLevel.Info);
            SADevice.SetRefLevel(ExpectedPowerLevel + channelOffsetRefLevel[1]);
            SADevice.SetAttLevel(ExpectedPowerLevel + channelOffsetAttenuation[1]);
        }

        /// <summary>
        /// Settings for the carrier slot itself, using index 0 of both tables.
        /// </summary>
        private void SetRefLevel0MHzOffset(double ExpectedPowerLevel)
        {
            DebugMessage.Write(debugWindowName, string.Format("Reference Level: {0} dB",
                        (ExpectedPowerLevel + channelOffsetRefLevel[0])), TraceLevel.Info);
            SADevice.SetRefLevel(ExpectedPowerLevel + channelOffsetRefLevel[0]);
            SADevice.SetAttLevel(ExpectedPowerLevel + channelOffsetAttenuation[0]);
        }

        /// <summary>
        /// The BR variants take the reference offset from channelOffsetRefLevel_BR but share
        /// channelOffsetAttenuation with the LE helpers, so editing an attenuation entry changes
        /// both.
        /// </summary>
        private void SetRefLevel4MHzOffset_BR(double ExpectedPowerLevel)
        {
            DebugMessage.Write(debugWindowName, string.Format("Reference Level: {0} dB",
                        (ExpectedPowerLevel + channelOffsetRefLevel_BR[4])), TraceLevel.Info);
            SADevice.SetRefLevel(ExpectedPowerLevel + channelOffsetRefLevel_BR[4]);
            SADevice.SetAttLevel(ExpectedPowerLevel + channelOffsetAttenuation[4]);
        }

        /// <summary>
        /// BR settings for a 3 MHz distance, index 3.
        /// </summary>
        private void SetRefLevel3MHzOffset_BR(double ExpectedPowerLevel)
        {
            DebugMessage.Write(debugWindowName, string.Format("Reference Level: {0} dB",
                        (ExpectedPowerLevel + channelOffsetRefLevel_BR[3])), TraceLevel.Info);
            SADevice.SetRefLevel(ExpectedPowerLevel + channelOffsetRefLevel_BR[3]);
            SADevice.SetAttLevel(ExpectedPowerLevel + channelOffsetAttenuation[3]);
        }

        /// <summary>
        /// BR settings for a 2 MHz distance, index 2.
        /// </summary>
        private void SetRefLevel2MHzOffset_BR(double ExpectedPowerLevel)
        {
            DebugMessage.Write(debugWindowName, string.Format("Reference Level: {0} dB",
                        (ExpectedPowerLevel + channelOffsetRefLevel_BR[2])), TraceLevel.Info);
            SADevice.SetRefLevel(ExpectedPowerLevel + channelOffsetRefLevel_BR[2]);
            SADevice.SetAttLevel(ExpectedPowerLevel + channelOffsetAttenuation[2]);
        }

        /// <summary>
        /// BR settings for a 1 MHz distance, index 1.
        /// </summary>
        private void SetRefLevel1MHzOffset_BR(double ExpectedPowerLevel)
        {
            DebugMessage.Write(debugWindowName, string.Format("Reference Level: {0} dB",
                        (ExpectedPowerLevel + channelOffsetRefLevel_BR[1])), TraceLevel.Info);
            SADevice.SetRefLevel(ExpectedPowerLevel + channelOffsetRefLevel_BR[1]);
            SADevice.SetAttLevel(ExpectedPowerLevel + channelOffsetAttenuation[1]);
        }

        /// <summary>
        /// BR settings for the carrier slot, index 0.
        /// </summary>
        private void SetRefLevel0MHzOffset_BR(double ExpectedPowerLevel)
        {
            DebugMessage.Write(debugWindowName, string.Format("Reference Level: {0} dB",
                        (ExpectedPowerLevel + channelOffsetRefLevel_BR[0])), TraceLevel.Info);
            SADevice.SetRefLevel(ExpectedPowerLevel + channelOffsetRefLevel_BR[0]);
            SADevice.SetAttLevel(ExpectedPowerLevel + channelOffsetAttenuation[0]);
        }
  
        
    }
}
