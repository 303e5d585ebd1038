/*
 * Runs Bluetooth receiver tests by driving a non-signaling tester box, a spectrum analyzer and the
 * device under test through HCI calls. Shared fields carry state between calls: the DUT index, the
 * tester box, SADevice, specANPathname, and the receiver test type, LT address and
 * search-direction fields. Sensitivity setup is split into three calls: packet type, then channel
 * and power, then output. The spectrum analyzer helpers need InitializeSpectrumAnalyzer to have
 * set SADevice and use the path name stored by SetSpecANPathname. EnhancedRxSensitivity either
 * measures once at one power or runs a coarse search and then a fine search through
 * BER_loop_packets, and its finally block then tries to switch off the generator and reset the
 * DUT.
 */
using System;
using System.Linq;
using System.IO.Ports;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.CTE.BT;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TestResource;

using SELSATRO.CYNENIA.FMHCI;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {


        #region Init and finalize routines

        /// <summary>
        /// Stores the index in DUTIndexPresent and DUTIndexValue and publishes it as the
        /// "DUT_INDEX" global variable, so code that reads the global sees it too. The index is
        /// passed to the tester box only if a box already exists; called before the box is created,
        /// it is only stored. Any exception becomes false with errorMessage set.
        /// </summary>
        [QTMTest(Description = "Set the DUT index for a multiple DUT test environment, for the SCPI commands/queries")]
        [QTMParameter(ArgumentName = "dutIndex", DefaultValue = "1", DisplayHint = DisplayHints.NORMAL, Description = "Specify the DUT index", UpperLimit = "", LowerLimit = "")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool SetDutIndex(out string errorMessage, int dutIndex)
        {
            errorMessage = "";

            try
            {
                DUTIndexPresent = true;
                DUTIndexValue = dutIndex;
                string dutIndexValue = "";
                dutIndexValue = DUTIndexValue.ToString();
                // The global holds the index as decimal text, so a dutIndex of 2 is stored as "2".
                GlobalVariable.SetGlobalVariable("DUT_INDEX", dutIndexValue);


                //if current box allows DUT index, pass it on
                if (BTTestBox_NonSignaling != null)
                {
                    BTTestBox_NonSignaling.SetDutIndex(dutIndex);
                }

                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "InitializeBTTester_NonSignaling()");
                return false;
            }
        }


        /// <summary>
        /// Resets maxRfdBLevel to 12 and triggerLevel to -25 before disconnecting, so the defaults
        /// are back even if DisconnectToTester throws. A null box raises an exception that the
        /// catch turns into false.
        /// </summary>
        public bool DisconnectBTTester_NonSignaling(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                //restore defaults
                maxRfdBLevel = 12;
                triggerLevel = -25;

                BTTestBox_NonSignaling.DisconnectToTester();
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "DisconnectBTTester_NonSignaling()");
                return false;
            }
        }

        #endregion



        #region Rx Sensitivity test

        /// <summary>
        /// Selects the packet type on the generator but leaves RF off, so no signal reaches the DUT
        /// until SetTestEquipmentOutputForRxSensitivity enables it. The enum is cast by its
        /// underlying integer, so BlueTooth_PacketType and BTPacketType must keep matching values.
        /// With no tester box the method does nothing and still returns true.
        /// </summary>
        [QSPRTestInternal]
        [QTMTest(Description = "Set up test equipment for Rx sensitivity test.")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool SetTestEquipmentForRxSensitivity(out string errorMessage, BlueTooth_PacketType PacketType)
        {
            errorMessage = "";
            try
            {
                QTALogMgr.Log(" ");
                QTALogMgr.Log(String.Format("Packet Type : {0}", PacketType.ToString()));

                if (BTTestBox_NonSignaling != null)
                {
                    BTTestBox_NonSignaling.VSGModulationSet((RALNOZA.TILib.WCNTester.BTPacketType)PacketType, false);
                    BTTestBox_NonSignaling.VSGEnableRF(false, 0);
                }
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "SetTestEquipmentForRxSensitivity()");
                return false;
            }
        }


        /// <summary>
        /// Logging runs before the try, so the channel and power are logged even when the tester
        /// call fails.
        /// </summary>
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QSPRTestInternal]
        [QTMTest(Description = "Set up test equipment output for Rx sensitivity test.")]
        [QTMParameter(ArgumentName = "PowerdBm", DisplayHint = DisplayHints.NORMAL, Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", DefaultValue = "-70", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool SetTestEquipmentChannelAndPowerForSensitivity(out string errorMessage, int RxChannel, double PowerdBm)
        {
            errorMessage = "";
            QTALogMgr.Log(" ");
            QTALogMgr.Log(String.Format("RX Channel : {0}", RxChannel));

            QTALogMgr.Log(" ");
            QTALogMgr.Log(String.Format("Output Power : {0}", PowerdBm));

            try
            {
                if (BTTestBox_NonSignaling != null)
                {

                    // The generator frequency is 2402 plus the channel, so channel 10 gives 2412.
                    // The level is raised by the path loss GetPathLoss returns for that channel:
                    // for -70 dBm with a 3 dB loss, the generator is set to -67 dBm. RF is then
                    // switched off again, so this call only prepares the settings.
                    BTTestBox_NonSignaling.VSGSet(2402 + RxChannel, PowerdBm + GetPathLoss(BTStationCalPathName, RxChannel));
                    BTTestBox_NonSignaling.VSGEnableRF(false, 0);
                }
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "SetTestEquipmentChannelAndPowerForSensitivity()");
                return false;
            }

            return true;
        }



        /// <summary>
        /// With output true, a positive NumberOfPackets sends that burst and blocks in VSGSentDone
        /// until it is sent, 0 starts continuous output, and a negative count fails. With output
        /// false, RF is switched off and NumberOfPackets is ignored. With no tester box the method
        /// returns true without touching hardware.
        /// </summary>
        [QTMParameter(ArgumentName = "output", DisplayHint = DisplayHints.NORMAL, Description = "Sensitivity Power Level", DefaultValue = "true", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "NumberOfPackets", DisplayHint = DisplayHints.NORMAL, Description = "Number of packet to use", DefaultValue = "100", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "Set up test equipment for Rx sensitivity test and wait for NumberOfPackets to be sent.")]
        [QSPRTestInternal]
        public bool SetTestEquipmentOutputForRxSensitivity(out string errorMessage, int NumberOfPackets, bool output)
        {
            errorMessage = "";

            if (output)
            {
                try
                {
                    if (NumberOfPackets > 0)
                    {
                        QTALogMgr.Log(" ");
                        QTALogMgr.Log(String.Format("Number of Packets : {0}", NumberOfPackets));

                        if (BTTestBox_NonSignaling != null)
                        {
                            BTTestBox_NonSignaling.VSGEnableRF(true, NumberOfPackets);
                            BTTestBox_NonSignaling.VSGSentDone();
                        }
                    }
                    else if (NumberOfPackets == 0)
                    {
                        QTALogMgr.Log(" ");
                        QTALogMgr.Log(String.Format("Continuous Output"));

                        if (BTTestBox_NonSignaling != null)
                        {
                            BTTestBox_NonSignaling.VSGEnableRF(true, 0);
                        }
                    }
                    else
                    {
                        // The throw is caught just below, so the caller gets false with this text
                        // in errorMessage rather than an exception.
                        throw new BTException("NumberOfPackets must be bigger or equal than 0");
                    }
                }


                catch (Exception e)
                {
                    SetAndPrintExceptionError(out errorMessage, e, "SetTestEquipmentOutputForRxSensitivity()");
                    return false;
                }
            }
            else
            {
                try
                {
                    if (BTTestBox_NonSignaling != null)
                    {
                        BTTestBox_NonSignaling.VSGEnableRF(false, 0);
                    }
                }
                catch (Exception e)
                {
                    SetAndPrintExceptionError(out errorMessage, e, "SetTestEquipmentOutputForRxSensitivity()");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// There is no null check here, so calling before the tester box exists lands in the catch
        /// and returns false.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RFPortRouting", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF port routing options", DefaultValue = "0", IOType = ParameterIOType.Input, UnitOfMeasure = "NA")]
        [QTMTest(Description = "This tests set RF port routing for test equipment. This test sets routing to be used as mentiioned in config file or external routing manager")]
        public bool SetRFPortRouting(out string errorMessage, RFPortRouting RFPortRouting)
        {
            errorMessage = "";
            try
            {
                BTTestBox_NonSignaling.SetRFPortRouting(RFPortRouting);
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "SetRFPortRouting()");
                return false;
            }
        }

        /// <summary>
        /// Only stores the name; no check is made here that it exists in the station calibration
        /// file. SetupLossInSpecAn reads it when it looks up path losses.
        /// </summary>
        [QTMTest(Description = "This function sets the SpecAN station calibration pathname.If user does not set the path name tests uses default = DUTSpecANAmplifiedPath")]
        [QTMParameter(ArgumentName = "SpecANPathname", DisplayHint = DisplayHints.NORMAL, Description = "Pathname in station calibration file from DUT to spectrum analyzer", DefaultValue = "DUTSpecANAmplifiedPath", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]

        public bool SetSpecANPathname(out string errorMessage, string SpecANPathname)
        {
            errorMessage = "";
            try
            {
                specANPathname = SpecANPathname;
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "SetSpecANPathname()");
                return false;
            }
        }

        /// <summary>
        /// The instrument is looked up by resource ID and cast with as, which yields null if it is
        /// not an ISpectrumAnalyzer_BT. In that case, with ResetSpecAN set, the Reset call throws
        /// and the method returns false.
        /// </summary>
        [QTMParameter(ArgumentName = "ResetSpecAN", Description = "Option to reset spectrum analyzer during initialization", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.CHECK, DefaultValue = "True")]
        [QTMTest(Description = "This test initializes the spectrum analyzer with various paramters and also resets the box if configured")]
        [QTMParameter(ArgumentName = "SpecANResourceID", Description = "Spectrum Analyzer resource ID in config file", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL, DefaultValue = "SPECAN")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool InitializeSpectrumAnalyzer(out string errorMessage, string SpecANResourceID, bool ResetSpecAN)
        {
            try
            {
                errorMessage = "";
                SADevice = ResourceManager.GetAnInstrument(SpecANResourceID, this) as ISpectrumAnalyzer_BT;

                if (ResetSpecAN)
                {
                    SADevice.Reset();
                }
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "InitializeSpectrumAnalyzer()");
                return false;
            }
        }

        /// <summary>
        /// Compensates the analyzer for cable loss by entering it as negative external amplifier
        /// gain. The gain is zeroed first, then set to minus the mean of the losses at the start
        /// and stop frequencies: losses of 2.0 and 3.0 dB give a gain of -2.5 dB. The second out
        /// value of GetPathLoss is discarded.
        /// </summary>
        void SetupLossInSpecAn(double StartFrequency, double StopFrequency)
        {
            SADevice.SetExtAmpGaindB(0);

            double tmpDouble = 0;
            double peakLoss = (QTAStationCalMgr.GetPathLoss(specANPathname, StartFrequency, out tmpDouble) + QTAStationCalMgr.GetPathLoss(specANPathname, StopFrequency, out tmpDouble)) / 2;

            SADevice.SetExtAmpGaindB(-peakLoss);
        }

        /// <summary>
        /// In zero span the center frequency is used as the peak frequency; otherwise the marker
        /// frequency is used. Either way the value is divided by 1E6.
        /// </summary>
        void GetMarkerFreqAndLevel(out double peakFreq, out double peakLevel)
        {
            try
            {
                if (SADevice.GetFreqSpan() == 0)
                {
                    peakFreq = SADevice.GetCenterFreq();
                }
                else
                {
                    peakFreq = SADevice.GetMarkerFreq();
                }

                peakFreq = peakFreq / 1E6;

                peakLevel = SADevice.GetMarkerLevel();
            }
            catch (Exception)
            {
                // If any analyzer query in the try throws, the center frequency is used instead,
                // treated as MHz and converted to FrequencyUnits. An exception here is not caught
                // and reaches the caller.
                peakFreq = SADevice.GetCenterFreq();

                peakFreq = ConvertFrequency(peakFreq, SAFrequencyUnit.MHZ, FrequencyUnits);

                peakLevel = SADevice.GetMarkerLevel();
            }

        }

        void GetMarkerLevel(out double peakLevel)
        {
            peakLevel = SADevice.GetMarkerLevel();
        }

        /// <summary>
        /// Scales f to the base unit by the from factor, then scales it down by the to factor. For
        /// example, 2402 MHz to KHZ becomes 2.402E9 and then 2,402,000. A unit not named in a
        /// switch gets no factor, so it is treated as the base unit. Equal units return f
        /// unchanged.
        /// </summary>
        double ConvertFrequency(double f, SAFrequencyUnit from, SAFrequencyUnit to)
        {
            if (from == to)
            {
                return (f);
            }

            switch (from)
            {
                case SAFrequencyUnit.KHZ:
                    f *= 1E3;
                    break;
                case SAFrequencyUnit.MHZ:
                    f *= 1E6;
                    break;
                case SAFrequencyUnit.GHZ:
                    f *= 1E9;
                    break;
            }

            switch (to)
            {
                case SAFrequencyUnit.KHZ:
                    f *= 1E-3;
                    break;
                case SAFrequencyUnit.MHZ:
                    f *= 1E-6;
                    break;
                case SAFrequencyUnit.GHZ:
                    f *= 1E-9;
                    break;
            }

            return (f);
        }

        /// <summary>
        /// Waits for one sweep per average plus one extra sweep. Each wait is 1.2 times the current
        /// sweep time, cast to whole milliseconds: 4 averages at 50 ms give 5 waits of 60 ms. Abort
        /// is checked after each wait, so a stop request is seen within one sweep.
        /// </summary>
        void WaitForSweepToFinish(int numberOfAverages)
        {
            // Wait numberOfAverages and 1 more sweep to complete
            for (int i = 0; i < numberOfAverages + 1; i++)
            {
                System.Threading.Thread.Sleep((int)(SADevice.GetSweepTimeMS() * 1.2));
                CheckForAbort();
            }
        }

        /// <summary>
        /// Throws instead of returning a flag, so a stop request ends the running test through the
        /// caller's catch block.
        /// </summary>
        static void CheckForAbort()
        {
            if (QTMInfo.CheckForAnyStopAbortMsg)
            {
                throw new BTException("Test aborted by user");
            }
        }


        /// <summary>
        /// Finds receiver sensitivity, or maximum input, by stepping the generator power and
        /// measuring BER. If start and stop are equal, a single go/no-go measurement is made.
        /// Outputs start at -999, so any path that ends before measuring reports -999.
        /// </summary>
        [QTMTest(Description = "[OBSOLETE]This test is obsolete, please use the new Measure_Enhanced_Rx_Sensitivity test.")]
        [QTMParameter(ArgumentName = "StartPowerdBm", DisplayHint = DisplayHints.NORMAL, Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CoarseNumberOfPackets", DisplayHint = DisplayHints.NORMAL, Description = "Coarse number of packets required for test", DefaultValue = "500", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "FineNumberOfPackets", DisplayHint = DisplayHints.NORMAL, Description = "Fine number of packets required for test", DefaultValue = "2000", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "coarseStepSize", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "fineStepSize", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "NumberofGoodPackets", DisplayHint = DisplayHints.NORMAL, Description = "Number of good packets received", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PER", DisplayHint = DisplayHints.NORMAL, Description = "PER in percent", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "%", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "StopPowerdBm", DisplayHint = DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-90", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]
        [QTMParameter(ArgumentName = "BER", DisplayHint = DisplayHints.NORMAL, Description = "BER in percent", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "ReceiverTestType", DisplayHint = DisplayHints.ENUM_LIST, Description = "RX Test Type", DefaultValue = "Sensitivity", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RFChainEnabled", DisplayHint = DisplayHints.CHECK, Description = "Plesae select RF Chain is enabled or not", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TxChain", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Tx ChainID ", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RxChain", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select Rx ChainID", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RxSensitivityPowerdBm", DisplayHint = DisplayHints.NORMAL, Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        public bool EnhancedRxSensitivity(out string errorMessage, int RxChannel, double StartPowerdBm, double StopPowerdBm, BlueTooth_PacketType PacketType, int CoarseNumberOfPackets, int FineNumberOfPackets, out double BER, out double RxSensitivityPowerdBm, double fineStepSize, double coarseStepSize, RxTestType ReceiverTestType, bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain, out int NumberofGoodPackets, out double PER)
        {
            errorMessage = "";
            BER = -999;
            PER = -999;
            RxSensitivityPowerdBm = -999;
            NumberofGoodPackets = -999;

            // Stored in a shared field so other members can see which kind of receiver test is
            // running.
            rxTestType = ReceiverTestType;

            // Looks for an optional config item named LT ADDRESS, ignoring case, and uses its
            // default value as the LT address. This runs before the try, so a value that
            // byte.Parse cannot read, such as text or a number above 255, throws out of this
            // method instead of being returned in errorMessage.
            if (BTTestBox_NonSignaling is IOptionalConfigInfo)
            {
                foreach (IOptionalConfigInfo_ItemInfo item in ((IOptionalConfigInfo)BTTestBox_NonSignaling).GetItemInfoList())
                {
                    if (item.name.ToUpper() == "LT ADDRESS")
                    {
                        ltAddressToUse = byte.Parse(item.defaultValue.ToString()); break;
                    }
                    // Each item that does not match sets the address back to 0, so an empty list
                    // or no match leaves 0.
                    ltAddressToUse = 0;

                }
            }
            else
            {
                ltAddressToUse = 0;
            }


            try
            {
                BTRxStatsChannel rxStats = new BTRxStatsChannel();


                if (BTTestBox_NonSignaling != null)
                {
                    BTTestBox_NonSignaling.VSGModulationSet((RALNOZA.TILib.WCNTester.BTPacketType)PacketType, false);
                }

                QTALogMgr.Log(" ");
                QTALogMgr.Log(String.Format("RX Channel : {0}", RxChannel));
                QTALogMgr.Log(String.Format("Power\tBER\tBad/Total\tresult"));
                QTALogMgr.Log(String.Format("---------\t------\t--------------\t------"));

                // Go/no-go mode: resets the DUT, optionally selects the RF chains, arms the DUT to
                // receive FineNumberOfPackets, and measures once at StartPowerdBm. The pass or
                // fail result is only logged; this branch returns true either way.
                if (StartPowerdBm == StopPowerdBm)
                {
                    dutInterface.HCIReset();

                    if (RFChainEnabled)
                    {
                        // The chain IDs go through int to byte, so only the low byte of each enum
                        // value reaches the DUT.
                        dutInterface.BT_SET_RF_CHAIN((byte)(int)TxChain, (byte)(int)RxChain);
                    }
                    dutInterface.RXBurstConfig(FineNumberOfPackets);
                    SetPowerAndGetBERWithPacketsNum(PacketType, StartPowerdBm, FineNumberOfPackets, RxChannel, ref BER, ref rxStats);

                    // The limits are the upper limits set on the BER and PER parameters, so
                    // changing those limits changes the logged result.
                    double berLimit = QTMInfo.ParamUL("BER");
                    double perLimit = QTMInfo.ParamUL("PER");
                    string result = (BER > berLimit) ? "Fail" : "Pass";

                    RxSensitivityPowerdBm = StartPowerdBm;
                    NumberofGoodPackets = (int)(rxStats.packetReceived - rxStats.packetAccessError);
                    // Good packets are those received minus access errors, and PER uses
                    // FineNumberOfPackets as the total. With 2000 sent, 1990 received and 10
                    // errors, 1980 are good and PER is 20/2000*100 = 1.0. A count of 0 gives NaN
                    // or infinity, not an exception, because the division is done in double.
                    PER = (double)((double)(FineNumberOfPackets - NumberofGoodPackets) / (double)FineNumberOfPackets) * 100;

                    if (result == "Pass")
                    {
                        // PER is checked only when BER has passed, so a BER failure stays a
                        // failure.
                        result = (PER > perLimit) ? "Fail" : "Pass";
                    }

                    // Logs the power, the BER to eight places, and access errors over packets
                    // received, then the result.
                    QTALogMgr.Log(String.Format("{0:0.00}\t{1:0.00000000}\t{2:0}/{3:0}\t\t", StartPowerdBm, BER, rxStats.packetAccessError, rxStats.packetReceived) + result);

                    return true;
                }

                #region This block checks parameter validity
                // The search direction is recorded in a shared field: 1 steps from strong to weak
                // power for sensitivity, and -1 steps from weak to strong for max input. Start and
                // stop must be in the order that suits that direction.
                if (ReceiverTestType == RxTestType.Sensitivity)
                {
                    globalBERLoopSign = 1;
                    if (StartPowerdBm >= StopPowerdBm)
                    {
                        //normal loop: we start at a strong power and try weaker powers until reaching failure
                    }
                    else
                    {
                        throw new BTException("For sensitivity test, start power needs to be bigger than stop power.");
                    }
                }
                else if (ReceiverTestType == RxTestType.MaxInput)
                {
                    globalBERLoopSign = -1;
                    if (StartPowerdBm <= StopPowerdBm)
                    {
                        //negative loop: we start at a weak power and try stronger powers until reaching failure
                    }
                    else
                    {
                        throw new BTException("For max input test, start power needs to be smaller than stop power.");
                    }
                }
                else
                {
                    throw new BTException("The receiver test type is not supported.");
                }

                #endregion

                // With equal step sizes, the coarse pass already uses the fine packet count and
                // the fine pass below is skipped, so only one search is run.
                if (fineStepSize == coarseStepSize)  //if the 2 loops have the same step size, skip the coarse search
                {
                    CoarseNumberOfPackets = FineNumberOfPackets;
                }

                // Coarse search loop
                BER_SearchResultsNS coarseSearchResult = BER_loop_packets(PacketType, StartPowerdBm, StopPowerdBm, CoarseNumberOfPackets,
                    RxChannel, coarseStepSize, RFChainEnabled, TxChain, RxChain, false, out NumberofGoodPackets, out PER);

                // If a good power is found, do a fine search
                if (fineStepSize != coarseStepSize && coarseSearchResult.pass)
                {
                    // The fine search starts again from the last good coarse power toward
                    // StopPowerdBm. For example, with start -70, stop -90 and a 2 dB step, a
                    // coarse good power of -86 leads to a fine search from -86 in 0.5 dB steps.
                    coarseSearchResult = BER_loop_packets(PacketType, coarseSearchResult.goodPower, StopPowerdBm, FineNumberOfPackets,
                        RxChannel, fineStepSize, RFChainEnabled, TxChain, RxChain, false, out NumberofGoodPackets, out PER);
                }

                // On a pass, all outputs come from the last search. On an early exit, the same
                // values are returned but the method returns false. Otherwise BER and
                // RxSensitivityPowerdBm stay -999, while NumberofGoodPackets and PER keep whatever
                // the last BER_loop_packets call wrote.
                if (coarseSearchResult.pass)
                {
                    BER = coarseSearchResult.measuredBER;
                    RxSensitivityPowerdBm = coarseSearchResult.goodPower;
                    NumberofGoodPackets = (int)coarseSearchResult.measuredPackets;
                    PER = coarseSearchResult.measuredPER;
                    return true;
                }
                else if (berLoopEarlyExit)
                {
                    BER = coarseSearchResult.measuredBER;
                    RxSensitivityPowerdBm = coarseSearchResult.goodPower;
                    NumberofGoodPackets = (int)coarseSearchResult.measuredPackets;
                    PER = coarseSearchResult.measuredPER;
                    // The shared flag is cleared here, so the next call does not see a stale early
                    // exit.
                    berLoopEarlyExit = false;
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "Measure_RxSensitivity()");
                return false;
            }
            finally
            {
                // Turns off the generator, clears the DUT's receive burst, and resets HCI after
                // every path, including the early go/no-go return. Because errorMessage is passed
                // as out, whatever TesterVsgEnable writes replaces any message set by the catch
                // above. A failure here is reported in errorMessage but does not change the return
                // value.
                try
                {
                    TesterVsgEnable(out errorMessage, false, 0);
                    dutInterface.RXBurstConfig(0);
                    dutInterface.HCIReset();
                }
                catch (Exception e)
                {
                    SetAndPrintExceptionError(out errorMessage, e, "Measure_RxSensitivity()");
                }
            }
        }
        #endregion
    }
}
