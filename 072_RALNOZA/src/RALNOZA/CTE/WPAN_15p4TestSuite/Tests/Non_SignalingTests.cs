/*
 * Runs IEEE 802.15.4 non-signaling radio tests exposed to the QTM framework: CCA and energy-detect
 * checks, receiver sensitivity, max-input, C2I and blocking searches, a free-running generator
 * start, an Rx statistics readout and a transmit power/EVM measurement. Most receive tests follow
 * the same order: set the tester's modulation, tune and level its generator with the station path
 * loss added, restart RF output, wait, reset the device through dutInterface, then query it.
 * Shared instruments and helpers come from the Common base class. RxPerformance also sets the
 * fields rxTestType, interfereWaveformName and globalBERLoopSign before calling the search
 * helpers. Every test fills its outputs with defaults first, and on an exception it returns false
 * and puts the message in errorMessage.
 */
#region Using Directives
using System;


using RALNOZA.QTMDotNetKernelInterface;

using RALNOZA.TestResource;

using QC.QMSLPhone;
using tl = RALNOZA.TILib;
using qmsl = QC.QMSLPhone;
using System.Threading;
using System.Globalization;
#endregion



namespace RALNOZA.CTE.WPAN_15p4TestSuite.Tests
{
    /// <summary>
    /// Class with non signaling tests.
    /// </summary>
    [QTMTestClass]
    public class Non_SignalingTests : Common
    {

        #region CCA Characterization

        /// <summary>
        /// API to test  CCA operation (802.15.4 Ver 2006) by setting VSG with waveforms file in power level specified
        /// during call. Clear Channel Assessment (CCA) procedure supports three different CCA modes: ED and Signal Detection both, ED only or Signal Detection.
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="RxChannel"></param>
        /// <param name="PacketType"></param>
        /// <param name="NumberOfDataRequests"></param>
        /// <param name="PowerLevel"></param>
        /// <param name="Status_List"></param>
        /// <param name="SuccessRate"></param>
        /// <returns></returns>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL,
        Description = "error message from test", DefaultValue = "",
        IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "Status_List", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "Array of status based on number of data requests", DefaultValue = "", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "SuccessRate", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "Percentage of success based on number of data requests", DefaultValue = "")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "WPAN 15.4 Packet Type", DefaultValue = "WPAN_15p4_QPSK_ALL_1")]
        #region     QTMTest
        /// <summary>
        /// This test is set VSG with waveforms file and runs ED scan with specified channel. Once test is done scan test reports ED OUT from ED scan response.
        /// Default duration = 0x200
        /// </summary>        
        [QTMTest(Description =
    "This test is set VSG with waveforms file and runs ED scan with specified channel. Once test is done scan test reports ED OUT from ED scan response." +
    " Default duration = 0x200")]
        #endregion
        [QTMParameter(ArgumentName = "RxChannel",
        DisplayHint = DisplayHints.NORMAL,
        Description = "RX channel",
        DefaultValue = "11",
        IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PowerLevel",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Power Level for sensitivity and max input test",
        UnitOfMeasure = "dBm",
        IOType = ParameterIOType.Input,
        DefaultValue = "-60")]

        [QTMParameter(ArgumentName = "NumberOfDataRequests",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Coarse number of packets required for test",
        DefaultValue = "10",
        IOType = ParameterIOType.Input)]
        public bool CCA_Characterization(out string errorMessage,
                                            int RxChannel, 
                                            WPAN_15p4_PacketType PacketType,  
                                            int NumberOfDataRequests,
                                            double PowerLevel,
                                            out string[] Status_List,
                                            out double SuccessRate)
        {
            
            // Outputs are set before the try block so they always hold a value on every exit path.
            // A negative NumberOfDataRequests makes the array allocation throw OverflowException
            // here, outside the try, so that exception leaves the method instead of being turned
            // into a false return.
            errorMessage = "";
            Status_List = new string[NumberOfDataRequests];
            SuccessRate = 0;
            try
            {
                
                // The modulation only changes when a tester object exists. The calls that follow
                // use WPANTestBox without this check, so an absent tester becomes an exception
                // that the catch block reports.
                if (WPANTestBox != null)
                {
                    WPANTestBox.VSGModulationSet((RALNOZA.TILib.WCNTester.WPAN_15p4_PacketType)PacketType);
                }
                // Converts the 802.15.4 channel number into a carrier in MHz at 5 MHz spacing, so
                // channel 11 gives 2405 and channel 26 gives 2480. The requested level is raised
                // by the station path loss for that channel. For example, -60 dBm with a returned
                // loss of 3 dB sets the generator to -57, so about -60 reaches the device.
                WPANTestBox.VSGSet((2405 + ((RxChannel - 11) * 5)), (PowerLevel + GetWPANPathLoss(WPAN15p4StationCalPathName, RxChannel)));
                // Switching RF off and then on again restarts output with the new frequency, level
                // and modulation. The second argument is the packet count; EnableVSG passes its
                // NumberOfPackets in the same position.
                WPANTestBox.VSGEnableRF(false,0);
                WPANTestBox.VSGEnableRF(true, 0);

                // Gives the restarted generator half a second of output before the device is reset
                // and starts taking requests.
                Thread.Sleep(500);
                // Puts the device into a known state before the channel is configured. Without
                // this, settings left by an earlier test could carry into the CCA requests.
                dutInterface.MLMEReset(2);
                //Set PIB for CCA
                UInt32 IC = 1;

                // IC is both the list capacity and the count handed to MLMESet. The list holds
                // exactly one entry, the receive channel, so the two must stay equal if more
                // channels are ever added.
                System.Collections.Generic.List<UInt32> ChannelList = new System.Collections.Generic.List<UInt32>((int)IC);

                ChannelList.Add((UInt32)RxChannel);
                // Configures the device with the single-channel list before any data request is
                // sent. The requests below depend on this order.
                dutInterface.MLMESet(0, 0, IC, ChannelList);

               
                
                //Set CCA
                string status = "-999";
                
                for (int i = 0; i < NumberOfDataRequests; i++)
                {

                    status = "-999";
                    // Each request reports its status as a string, which is stored by index so
                    // that Status_List lines up with the request order. Only the exact text "00"
                    // counts as a success; every other string, including the "-999" preset, is
                    // stored but not counted.
                    dutInterface.MCPSDataRequest(2, 2, 0x1AA, 0x5566, (UInt32)1, out status);
                    Status_List[i] = status;
                    if (status == "00")
                    {
                        SuccessRate=SuccessRate+1;
                    }

                }

                // Turns the success count into a percentage. For example, 7 "00" statuses out of
                // 10 requests gives 7 / 10 * 100 = 70. With zero requests the double division 0 /
                // 0 yields NaN rather than throwing.
                SuccessRate = (SuccessRate / NumberOfDataRequests) * 100;
                // The return value only reports that the sequence ran without an exception. A low
                // SuccessRate still returns true and is judged from the output.
                return true;
            }

            catch (Exception ex)
            {
                // Any failure in the generator setup, the reset or the requests lands here.
                // Status_List keeps whatever entries were filled before the failure, and
                // SuccessRate keeps its raw count rather than a percentage.
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                
                return false;
            }
            finally
            {

                // RF is switched off on every exit, so the generator does not keep transmitting
                // into the next test. An exception here overwrites errorMessage, but the return
                // value already chosen in the try or catch is kept.
                try
                {
                    if (WPANTestBox != null)
                    {
                        WPANTestBox.VSGEnableRF(false, 0);
                    }

                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    WPANQSPRLogger.LogException(ex);
                }
            }

        }
        #endregion 

        #region ED Characterization
        [QTMParameter(ArgumentName = "ED_OUT_DECIMAL", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "Array of ED _OUT, decimal value", DefaultValue = "", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "ED_OUT_HEX", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "Array of ED _OUT, hex value", DefaultValue = "", NumberOfElements = 1)]
        [QTMParameter(ArgumentName = "ED_OUT_AVG_DECIMAL", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "Average value ED _OUT based on number of scans, decimal value", DefaultValue = "")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "WPAN 15.4 Packet Type", DefaultValue = "WPAN_15p4_QPSK_ALL_1")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL,
        Description = "error message from test", DefaultValue = "",
        IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RxChannel",
        DisplayHint = DisplayHints.NORMAL,
        Description = "RX channel",
        DefaultValue = "11",
        IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PowerLevel",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Power Level for sensitivity and max input test",
        UnitOfMeasure = "dBm",
        IOType = ParameterIOType.Input,
        DefaultValue = "-60")]

        [QTMParameter(ArgumentName = "NumberOfScans",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Coarse number of packets required for test",
        DefaultValue = "10",
        IOType = ParameterIOType.Input)]
        #region     QTMTest
        /// <summary>
        /// This test is set VSG with waveforms file and runs ED scan with specified channel. Once test is done scan test reports ED OUT from ED scan response.
        /// Default duration = 0x200
        /// </summary>        
        [QTMTest(Description =
    "This test is set VSG with waveforms file and runs ED scan with specified channel. Once test is done scan test reports ED OUT from ED scan response." +
    " Default duration = 0x200")]
        #endregion
        public bool ED_Scan_Characterization(out string errorMessage,
                                            int RxChannel,                                            
                                            WPAN_15p4_PacketType PacketType,
                                            int NumberOfScans,
                                            double PowerLevel,
                                            out int[] ED_OUT_DECIMAL,
                                            out string[] ED_OUT_HEX,
                                            out int ED_OUT_AVG_DECIMAL)
        {

            // Both arrays are sized by NumberOfScans before the try. A negative count therefore
            // throws out of the method, while zero gives empty arrays and reaches the averaging
            // step.
            errorMessage = "";
            ED_OUT_DECIMAL = new int[NumberOfScans];
            ED_OUT_HEX = new string[NumberOfScans];
            ED_OUT_AVG_DECIMAL = 0;
            try
            {
                
                // Uses the same generator setup as CCA_Characterization: modulation, channel
                // frequency, path-loss-corrected level, an RF restart, half a second of wait, then
                // a device reset.
                if (WPANTestBox != null)
                {
                    WPANTestBox.VSGModulationSet((RALNOZA.TILib.WCNTester.WPAN_15p4_PacketType)PacketType);
                }
                WPANTestBox.VSGSet((2405 + ((RxChannel - 11) * 5)), (PowerLevel + GetWPANPathLoss(WPAN15p4StationCalPathName, RxChannel)));
                WPANTestBox.VSGEnableRF(false, 0);
                WPANTestBox.VSGEnableRF(true, 0);

                Thread.Sleep(500);
                dutInterface.MLMEReset(2);
                //Set channel number in Channel_Mask member
                UInt32 ScanType = 0x00; //ED Scan
                // Fixed scan duration handed to the device on every scan (0x0200 is 512). It
                // matches the default duration named in the test description.
                UInt32 ScanDuration = 0x0200;
                
                // Builds a channel bitmask with one bit set at the channel number. The BitArray
                // has 27 bits, so RxChannel must be 0 to 26; any other value makes Set throw
                // ArgumentOutOfRangeException, which the catch reports.
                System.Collections.BitArray Channel_Mask = new System.Collections.BitArray(27);
                Channel_Mask.SetAll(false);
                Channel_Mask.Set(RxChannel, true);
                int[] Channel_Mask_Int = new int[1];

                // CopyTo packs the bits into the int starting with the least significant bit. For
                // channel 11 the mask is therefore 1 << 11 = 0x800, which is then cast to UInt32
                // for the scan call.
                Channel_Mask.CopyTo(Channel_Mask_Int, 0);              
                for (int i = 0; i < NumberOfScans; i++)
                {                    

                    // Each scan returns its energy reading as a hex string, which the next line
                    // parses without any prefix, so "1A" becomes 26. A reply that is not plain hex
                    // makes int.Parse throw FormatException. The arrays are then left filled only
                    // up to the failing scan.
                    dutInterface.MLMEScanWithEDOut(ScanType, (UInt32)Channel_Mask_Int[0], ScanDuration, out ED_OUT_HEX[i]);
                    //Convert Hexadecimal ED Out to Decimal.
                    ED_OUT_DECIMAL[i] = int.Parse(ED_OUT_HEX[i], System.Globalization.NumberStyles.HexNumber);
                    
                }

                //Average ED_OUT
                for (int i = 0; i < NumberOfScans; i++)
                {
                    // Sums the readings into the output variable itself, which was preset to 0
                    // before the try, so no separate accumulator is needed.
                    ED_OUT_AVG_DECIMAL = ED_OUT_AVG_DECIMAL + ED_OUT_DECIMAL[i];
                }
                // Integer division truncates the mean. For example, readings 10, 11, 12 and 12 sum
                // to 45, and 45 / 4 gives 11. With NumberOfScans equal to 0 this throws
                // DivideByZeroException, so the method returns false with that message.
                ED_OUT_AVG_DECIMAL = ED_OUT_AVG_DECIMAL / NumberOfScans;
                return true;
            }
           
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                
                return false;
            }
            finally
            {

                try
                {
                    if (WPANTestBox != null)
                    {
                        WPANTestBox.VSGEnableRF(false, 0);
                    }

                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    WPANQSPRLogger.LogException(ex);
                }
            }

        }
        #endregion 

        #region Rx sensitivity

        /// <summary>
        /// API to measure Rx Sensitivity, Max input power, Co-Channel Interference (C2I) and Blocking receiver performance.
        /// <br></br><br></br>
        /// TP/154/PHYJS1/RECEIVER-01 <b>[Sensitivity]</b><br></br>
        /// TP/154/PHYJS1/RECEIVER-02/03 <b>[Desired channel test input level]</b><br></br>
        /// TP/154/PHYJS1/RECEIVER-04 <b>[Max input]</b><br></br>
        /// TP/154/PHYJS1/RECEIVER-08 <b>[Test input level]</b>
        /// <br></br><br></br>
        /// <b>NOTE: </b> Additional details for C2I and Blocking tests:<br></br>
        /// * DesiredReferencePowerLevel is power from 15.4 tester to DUT
        /// </summary>
        /// <param name="RxChannel"></param>
        /// <param name="PayloadLength">Payload length in decimal</param>
        /// <param name="FlagType">RxBurst flag type PHR_CRC or Exclude_PHR</param>
        /// <param name="StartPowerdBm"></param>
        /// <param name="StopPowerdBm"></param>
        /// <param name="PacketType"></param>
        /// <param name="CoarseNumberOfPackets"></param>
        /// <param name="FineNumberOfPackets"></param>
        /// <param name="BER"></param>
        /// <param name="RxPowerLevel"></param>
        /// <param name="fineStepSize"></param>
        /// <param name="coarseStepSize"></param>
        /// <param name="ReceiverTestType"></param>
        /// <param name="NumberofGoodPackets"></param>
        /// <param name="C2I_Blocking"></param><br />
        /// <param name="InterfereFrequency">Used for the interfereing setup</param>
        /// <param name="Interfere_StartPower">Start Power Level for the C2I and Blocking tests</param>
        /// <param name="Interfere_StopPower">Stop Power Level for the C2I and Blocking tests</param>
        /// <param name="Interfere_WaveformName"></param>
        /// <param name="DesiredReferencePowerLevel">Power from 15p4 tester to DUT<br />
        /// Needed for the C2I and Blocking tests</param>
        /// <param name="errorMessage"></param>
        /// <param name="PER"></param>
        /// <param name="LPR"></param>
        /// <param name="InterferencePowerLevel"></param>
        /// <returns></returns>
        [QTMParameter(ArgumentName = "PER",
        DisplayHint = DisplayHints.NORMAL,
        Description = "PER in percent",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        UnitOfMeasure = "%",
        UpperLimit = "50", LowerLimit = "0")]

        [QTMParameter(ArgumentName = "RxChannel",
        DisplayHint = DisplayHints.NORMAL,
        Description = "RX channel",
        DefaultValue = "11",
        IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "StartPowerdBm",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo",
        DefaultValue = "-60",
        UnitOfMeasure = "dBm",
        IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "StopPowerdBm",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo",
        DefaultValue = "-60",
        UnitOfMeasure = "dBm",
        IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "CoarseNumberOfPackets",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Coarse number of packets required for test",
        DefaultValue = "100",
        IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "FineNumberOfPackets",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Fine number of packets required for test",
        DefaultValue = "500",
        IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "coarseStepSize",
        DefaultValue = "2.0",
        UnitOfMeasure = "dB",
        Description = "step size for BER coarse search loop")]

        [QTMParameter(ArgumentName = "fineStepSize",
        DefaultValue = "0.5",
        UnitOfMeasure = "dB",
        Description = "step size for BER fine search loop")]

        [QTMParameter(ArgumentName = "ReceiverTestType",
        DisplayHint = DisplayHints.ENUM_LIST,
        Description = "RX Test Type",
        DefaultValue = "Sensitivity",
        IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "NumberofGoodPackets",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Number of good packets received",
        DefaultValue = "",
        IOType = ParameterIOType.Output)]

        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL,
        Description = "error message from test", DefaultValue = "",
        IOType = ParameterIOType.Output)]

        [QTMParameter(ArgumentName = "FlagType",
        Description = "WPAN 15p4 RX Burst flag type",
        DefaultValue = "PHR_CRC",
        IOType = ParameterIOType.Input,
        UnitOfMeasure = "NA",
        DisplayHint = DisplayHints.ENUM_LIST)]

        [QTMParameter(ArgumentName = "PayloadLength",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Payload length in decimal",
        DefaultValue = "18",
        IOType = ParameterIOType.Input,
        UnitOfMeasure = "NA")]

        [QTMParameter(ArgumentName = "C2I_Blocking", DisplayHint = DisplayHints.NORMAL,
        Description = "Space of naming of C2I_Blocking additional parameters",
        DefaultValue = "C2I_Blocking")]

        // For Interfering
        [QTMParameter(ArgumentName = "InterfereFrequency",
        ParentName = "C2I_Blocking", DisplayHint = DisplayHints.NORMAL,
        Description = "Interfere frequency",
        UnitOfMeasure = "MHz",
        DefaultValue = "3000")]
        [QTMParameter(ArgumentName = "Interfere_StartPower",
        ParentName = "C2I_Blocking",
        Description = "Interfere start power",
        UnitOfMeasure = "dBm",
        DefaultValue = "-85")]
        [QTMParameter(ArgumentName = "Interfere_StopPower",
        ParentName = "C2I_Blocking",
        Description = "Interfere stop power",
        UnitOfMeasure = "dBm",
        DefaultValue = "-85")]

        [QTMParameter(ArgumentName = "Interfere_WaveformName",
       ParentName = "C2I_Blocking",
       Description = "Interfere waveform name",
       UnitOfMeasure = "",
       DefaultValue = "WF1")]
        [QTMParameter(ArgumentName = "DesiredReferencePowerLevel",
        ParentName = "C2I_Blocking", DisplayHint = DisplayHints.NORMAL,
        Description = "Desired Reference Power level",
        UnitOfMeasure = "dBm",
        DefaultValue = "-82")]

        [QTMParameter(ArgumentName = "InterferencePowerLevel",
        IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL,
        Description = "Interference Power level",
        UnitOfMeasure = "dBm",
        UpperLimit = "30", LowerLimit = "-90")]
        #region     QTMTest
        /// <summary>
        /// This test is used for measuring Rx Sensitivity, Max input power, C2I and Blocking receiver performance. 
        /// <br></br>
        /// TP/154/PHYJS1/RECEIVER-01 [Sensitivity]<br></br>
        /// TP/154/PHYJS1/RECEIVER-02/03 [Desired channel test input level]<br></br>
        /// TP/154/PHYJS1/RECEIVER-04 [Max input]<br></br>
        /// TP/154/PHYJS1/RECEIVER-08 [Test input level]<br /><br />
        /// <b>NOTE: </b> Additional details for C2I and Blocking tests:<br />
        /// * DesiredReferencePowerLevel is power from 15.4 tester to DUT
        /// </summary>        
        [QTMTest(Description =
    "This test is used for measuring Rx Sensitivity, Max input power, C2I and Blocking receiver performance. \r\n" +
    "TP/154/PHYJS1/RECEIVER-01 [Sensitivity]\r\n" +
    "TP/154/PHYJS1/RECEIVER-02/03 [Desired channel test input level]\r\n" +
    "TP/154/PHYJS1/RECEIVER-04 [Max input]\r\n" +
    "TP/154/PHYJS1/RECEIVER-08 [Test input level]<br /><br />" +
    "<b>NOTE: </b> Additional details for C2I and Blocking tests:<br />" +
    " * DesiredReferencePowerLevel is power from 15.4 tester to DUT")]
        #endregion
        [QTMParameter(ArgumentName = "LPR",
         DisplayHint = DisplayHints.NORMAL,
         Description = "Lost packet rate",
         DefaultValue = "",
         IOType = ParameterIOType.Output,
         UnitOfMeasure = "%",
         UpperLimit = "50",
         LowerLimit = "0")]

        [QTMParameter(ArgumentName = "RxPowerLevel",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Power Level for sensitivity and max input test",
        UnitOfMeasure = "dBm",
        IOType = ParameterIOType.Output)]

        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "WPAN 15.4 Packet Type", DefaultValue = "WPAN_15p4_QPSK_ALL_1")]
        [QTMParameter(ArgumentName = "BER",
        DisplayHint = DisplayHints.NORMAL,
        Description = "BER in percent",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        UnitOfMeasure = "%",
        UpperLimit = "0.1", LowerLimit = "0")]
        public bool RxPerformance(out string errorMessage,
                          int RxChannel,
                          int PayloadLength, RxBurstFlagOptions FlagType,
                          double StartPowerdBm,
                          double StopPowerdBm,
                          WPAN_15p4_PacketType PacketType,
                          int CoarseNumberOfPackets,
                          int FineNumberOfPackets,                    
                          out double BER,
                          out double RxPowerLevel,
                          double fineStepSize,
                          double coarseStepSize,
                          RxTestType ReceiverTestType,
                          out int NumberofGoodPackets,
                            string C2I_Blocking,
                            double InterfereFrequency,
                            double Interfere_StartPower,
                            double Interfere_StopPower,
                            string Interfere_WaveformName,
                            double DesiredReferencePowerLevel,
                          out double PER,
                          out double LPR,
                          out double InterferencePowerLevel
                          )
        {

            // Every numeric output starts at -999, so a value that no branch assigns stays
            // recognisably unmeasured. This holds, for instance, for BER and RxPowerLevel when a
            // sweep search does not pass.
            errorMessage = "";
            BER = -999;
            PER = -999;
            RxPowerLevel = -999;
            NumberofGoodPackets = -999;
            InterferencePowerLevel = -999;
            // The test type is kept in a class field as well as being used locally, so other
            // members of the class can read it during this run.
            rxTestType = ReceiverTestType;
            LPR = -999;
            // None of the calls in this method receives the waveform name as an argument. It
            // reaches other members of the class only through this field, so it has to be set
            // before the searches start.
            interfereWaveformName = Interfere_WaveformName;
            // Used only to choose the "Pass" or "Fail" text in the single-point log rows. It does
            // not affect the return value.
            bool result = false;

            // Reads the limits the framework holds for the BER, PER and LPR outputs. The
            // attributes on this method declare BER from 0 to 0.1, and PER and LPR from 0 to 50.
            // Single-point runs judge against these limits.
            double BERUL = QTMInfo.ParamUL("BER");
            double BERLL = QTMInfo.ParamLL("BER");

            double PERUL = QTMInfo.ParamUL("PER");
            double PERLL = QTMInfo.ParamLL("PER");

            double LPRUL = QTMInfo.ParamUL("LPR");
            double LPRLL = QTMInfo.ParamLL("LPR");


            try
            {

                // A single statistics object is passed by ref to the single-point helpers, which
                // fill in packetCount and packetErrorCount for the log row and the good-packet
                // count.
                RxStats RF;
                RF = new RxStats();

                // Sensitivity and max-input vary the wanted signal's level. C2I and blocking, in
                // the next branch, vary the interferer's level instead.
                if (ReceiverTestType == RxTestType.Sensitivity || ReceiverTestType == RxTestType.MaxInput)
                {                    
                    if (WPANTestBox != null)
                    {
                        WPANTestBox.VSGModulationSet((RALNOZA.TILib.WCNTester.WPAN_15p4_PacketType)PacketType);
                    }

                    // Writes a blank line and a tab-separated header. Each measured point then
                    // adds one row under these columns.
                    QTALogMgr.Log(" ");
                    QTALogMgr.Log(String.Format("RX Channel : {0}", RxChannel));
                    QTALogMgr.Log(String.Format("Power\tBER\t\tBad/Received\tLPR\tPER\tResult"));
                    QTALogMgr.Log(String.Format("---------\t------\t\t---------------\t----------\t------\t------"));
                    //If the start power level is equal to stop power level then it will perform BER & LPR & PER test else it will perform BER loop & LPR loop & PER loop test
                    if (StartPowerdBm == StopPowerdBm)
                    {
                        // With equal start and stop levels there is no search: one measurement of
                        // FineNumberOfPackets packets is taken at StartPowerdBm, and LPR, PER and
                        // BER are written back through ref.
                        SetPowerAndGetBERWithPacketsNum(PacketType, StartPowerdBm, FineNumberOfPackets, RxChannel, ref LPR, ref PER, ref BER, ref RF, FlagType, PayloadLength);
                        // Each lower limit is inclusive and each upper limit exclusive. For
                        // example, with BER limits 0 and 0.1, a BER of exactly 0.1 fails while
                        // 0.09999 passes. All three rates must be inside their limits.
                        if (LPRLL <= LPR && LPRUL > LPR && BERUL > BER && BERLL <= BER && PERLL <= PER && PERUL > PER)
                        {
                            result = true;
                        }
                        string s;
                        if (result)
                        { s = "Pass"; }
                        else
                        { s = "Fail"; }

                        // Logs the level, the BER to five decimals, bad over received packet
                        // counts, then LPR and PER, with the verdict text appended at the end of
                        // the row.
                        QTALogMgr.Log((String.Format("{0:0.00}\t{1:0.00000}%\t{2:0}/{3:0}\t\t{4:0.00}%\t{5:0.00}%\t", StartPowerdBm, BER, RF.packetErrorCount, RF.packetCount, LPR, PER)) + s);
                        // For a single point the reported level is simply the requested one. Good
                        // packets are received packets minus errored ones, for example 500 - 3 =
                        // 497.
                        RxPowerLevel = StartPowerdBm;
                        NumberofGoodPackets = (int)(RF.packetCount - RF.packetErrorCount);
                    }
                    else
                    {
                        if (ReceiverTestType == RxTestType.Sensitivity)
                        {
                            // Sign 1 is set for sensitivity searches, whose sweep runs from a
                            // stronger start level down to a weaker stop level, for example from
                            // -60 down to -100 dBm. The search helper reads this field rather than
                            // taking the direction as a parameter.
                            globalBERLoopSign = 1;
                            if (StartPowerdBm < StopPowerdBm)
                            {
                                // Rejects a sweep that runs the wrong way for sensitivity, such as
                                // a start of -100 with a stop of -60. The exception reaches the
                                // catch, which returns false with this message.
                                throw new WPAN_15p4Exception("For sensitivity test, start power needs to be bigger than stop power.");
                            }
                        }
                        else if (ReceiverTestType == RxTestType.MaxInput)
                        {
                            // Max-input sweeps go the other way, from a weaker start up to a
                            // stronger stop, so the sign is -1 and the start level must not be
                            // above the stop level.
                            globalBERLoopSign = -1;
                            if (StartPowerdBm > StopPowerdBm)
                            {
                                throw new WPAN_15p4Exception("For max input test, start power needs to be smaller than stop power.");
                            }
                        }
                        else
                        {
                            throw new WPAN_15p4Exception("The receiver test type is not supported.");
                        }

                        // Equal step sizes mean the fine pass below is skipped. The coarse pass
                        // then uses the fine packet count, so the single pass keeps the fine
                        // pass's statistical depth.
                        if (fineStepSize == coarseStepSize)
                        { 
                            CoarseNumberOfPackets = FineNumberOfPackets;
                        }

                        // The coarse search steps from StartPowerdBm toward StopPowerdBm by
                        // coarseStepSize. NumberofGoodPackets and PER are written by this call
                        // whether or not it passes.
                        BER_SearchResultsNS pair = BER_loop_packets(PacketType, StartPowerdBm, StopPowerdBm, CoarseNumberOfPackets, RxChannel, coarseStepSize, out NumberofGoodPackets, out PER, PayloadLength, FlagType);
                        if (fineStepSize != coarseStepSize)
                        {
                            if (pair.pass)
                            {        
                                // The fine search restarts from the last passing coarse level with
                                // the smaller step and more packets. For example, with coarse
                                // steps of 2 dB passing at -94, the fine pass steps 0.5 dB from
                                // -94 toward the stop level. If the coarse pass fails, the fine
                                // pass is not run.
                                pair = BER_loop_packets(PacketType, pair.goodPower, StopPowerdBm, FineNumberOfPackets, RxChannel, fineStepSize, out NumberofGoodPackets, out PER, PayloadLength, FlagType);
                            }
                        }
                        // Only a passing search copies its results out. Otherwise BER,
                        // RxPowerLevel and LPR stay at -999, while PER and NumberofGoodPackets
                        // keep what the last search wrote.
                        if (pair.pass)
                        {
                            // BER is rounded to five decimals only on this path. Single-point
                            // results and the interference results are passed through unrounded.
                            BER = Math.Round(pair.measuredBER, 5);                           
                            RxPowerLevel = pair.goodPower;
                            LPR = pair.measuredLPR;
                            PER = pair.measuredPER;                            
                        }
                    }
                    // Returns true once the measurement sequence ran, even when the limits were
                    // missed or the search did not pass. The verdict is carried by the output
                    // values.
                    return true;
                }
                else if (ReceiverTestType == RxTestType.C2I || ReceiverTestType == RxTestType.Blocking)
                {
                    // Interference searches always run with sign -1, stepping the interferer level
                    // from Interfere_StartPower toward Interfere_StopPower.
                    globalBERLoopSign = -1; //Reverse is the only possible Bin search direction for Interference based BER test
                    if (WPANTestBox != null)
                    {
                        WPANTestBox.VSGModulationSet((RALNOZA.TILib.WCNTester.WPAN_15p4_PacketType)PacketType);
                    }

                    QTALogMgr.Log(" ");
                    QTALogMgr.Log(String.Format("RX Channel : {0}  : Reference Power Level {1} dBm, Interfere Frequency : {2} MHz ",
                                                RxChannel, DesiredReferencePowerLevel, InterfereFrequency));
                    QTALogMgr.Log(String.Format("Power\tBER\t\tBad/Received\tLPR\tPER\tResult"));
                    QTALogMgr.Log(String.Format("---------\t------\t\t---------------\t----------\t------\t------"));
                    // Equal interferer start and stop levels give a single measurement at
                    // Interfere_StartPower instead of a search. The wanted signal is set to
                    // DesiredReferencePowerLevel.
                    if (Interfere_StartPower == Interfere_StopPower)
                    {
                        // Unlike the plain single-point helper, this one receives the test type,
                        // the interferer frequency and the wanted-signal level, so it can set up
                        // both the wanted signal and the interferer for one measurement.
                        SetPowerAndJammerAndGetBERWithPacketsNum(PacketType, Interfere_StartPower, FineNumberOfPackets, RxChannel,
                                                                 ReceiverTestType, InterfereFrequency, DesiredReferencePowerLevel,
                                                                 ref LPR, ref PER, ref BER, ref RF, FlagType, PayloadLength);
                        if (LPRLL <= LPR && LPRUL > LPR && BERUL > BER && BERLL <= BER && PERLL <= PER && PERUL > PER)
                        {
                            result = true;
                        }
                        string s;
                        if (result)
                        { s = "Pass"; }
                        else
                        { s = "Fail"; }
                        QTALogMgr.Log((String.Format("{0:0.00}\t{1:0.00000}%\t{2:0}/{3:0}\t\t{4:0.00}%\t{5:0.00}%\t", Interfere_StartPower, BER, RF.packetErrorCount, RF.packetCount, LPR, PER)) + s);
 
                        // For C2I the reported level is relative to the wanted signal. For
                        // example, an interferer at -85 dBm with a reference of -82 dBm gives -3
                        // dB. Blocking reports the absolute interferer level instead.
                        if (ReceiverTestType == RxTestType.C2I)
                        {
                            InterferencePowerLevel = Interfere_StartPower - DesiredReferencePowerLevel;
                        }
                        else
                        {
                            InterferencePowerLevel = Interfere_StartPower;
                        }
                        NumberofGoodPackets = (int)(RF.packetCount - RF.packetErrorCount);
                    }
                    else
                    {
                        if (fineStepSize == coarseStepSize)
                        {
                            CoarseNumberOfPackets = FineNumberOfPackets;
                        }

                        // Coarse interferer search with the same step and packet rules as the
                        // sensitivity path. The wanted signal level and interferer frequency are
                        // fixed for the whole search.
                        BER_SearchResultsNS pair = BER_loop_WithJammer(PacketType, Interfere_StartPower,
                                                                                   Interfere_StopPower,
                                                                                   CoarseNumberOfPackets, RxChannel,
                                                                                   DesiredReferencePowerLevel,
                                                                                   InterfereFrequency, coarseStepSize, out NumberofGoodPackets, out PER, PayloadLength, FlagType);
                        if (fineStepSize != coarseStepSize)
                        {
                            if (pair.pass)
                            {
                                // The fine pass starts from the last interferer level that passed
                                // in the coarse search and keeps the same stop level.
                                pair = BER_loop_WithJammer(PacketType, pair.goodPower,
                                                           Interfere_StopPower, FineNumberOfPackets,
                                                           RxChannel, DesiredReferencePowerLevel,
                                                           InterfereFrequency, fineStepSize, out NumberofGoodPackets, out PER, PayloadLength, FlagType);
                            }
                        }
                        // A passing search reports the last good interferer level. C2I reports it
                        // relative to the wanted signal, blocking as an absolute level.
                        if (pair.pass)
                        {
                            BER = pair.measuredBER;
                            LPR = pair.measuredLPR;
                            PER = pair.measuredPER;
                            if (ReceiverTestType == RxTestType.C2I)
                            {
                                InterferencePowerLevel = pair.goodPower - DesiredReferencePowerLevel;
                            }
                            else
                            {
                                InterferencePowerLevel = pair.goodPower;
                            }
                        }
                        else //this is the starting point in case of a failed test.
                        {
                            // When the search does not pass, the values measured at the failing
                            // interferer level are reported instead. Unlike the sensitivity path,
                            // this leaves no -999 in BER, LPR, PER or InterferencePowerLevel.
                            BER = pair.failedBER;
                            LPR = pair.failedLPR;
                            PER = pair.failedPER;
                            if (ReceiverTestType == RxTestType.C2I)
                            {
                                InterferencePowerLevel = pair.failedPower - DesiredReferencePowerLevel;
                            }
                            else
                            {
                                InterferencePowerLevel = pair.failedPower;
                            }
                        } 
                    }                   

                    return true;
                }
                else
                {
                    // Any other test type returns false without running anything and without
                    // setting errorMessage.
                    return false;
                }

            }


            catch (Exception ex)
            {
                // Logs the exception and reports failure. Outputs already assigned before the
                // exception keep their values.
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);                
                return false;
            }
            finally
            {

                // Cleanup runs on every exit. The generator, the ARB and the signal generator are
                // only switched off when WPANTestBox exists, because their checks are nested
                // inside that test.
                try
                {

                    if (WPANTestBox != null)
                    {
                        WPANTestBox.VSGEnableRF(false, 0);

                        // C2I uses the ARB as the interferer source, so its RF output, its
                        // modulation and the ARB itself are all switched off.
                        if (ReceiverTestType == RxTestType.C2I && ARBDevice != null)
                        {
                            ARBDevice.EnableRFOutput(false);
                            ARBDevice.EnableModulation(false);
                            ARBDevice.SetARBOn(false);
                        }
                        // Blocking uses the signal generator as the interferer, so only its RF
                        // output is switched off.
                        if (ReceiverTestType == RxTestType.Blocking && SGDevice != null)
                        {
                            SGDevice.EnableRFOutput(false);
                        }
                    }
                    if (dutInterface != null)
                    {
                        // The end-test command is sent after the instruments are quiet. It runs
                        // even when the test returned false, as long as a device interface exists.
                        dutInterface.SendEndTestCommand();
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    WPANQSPRLogger.LogException(ex);
                }
            }
        }
        #endregion 

        #region EnableVSG
        /// <summary>
        /// API to test  EnableVSG by setting VSG with waveforms file in power level specified
        /// during call and optionally transmits a number of packets. Packet type
        /// is selected during call.
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="RxChannel"></param>
        /// <param name="PacketType"></param>
        /// <param name="NumberOfPackets"></param>
        /// <param name="PowerLevel"></param>
        /// <param name="WaituntilVSGSent"></param>
        /// <returns></returns>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL,
        Description = "error message from test", DefaultValue = "",
        IOType = ParameterIOType.Output)]
       
        [QTMParameter(ArgumentName = "RxChannel",
        DisplayHint = DisplayHints.NORMAL,
        Description = "RX channel",
        DefaultValue = "11",
        IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PowerLevel",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Power Level for sensitivity and max input test",
        UnitOfMeasure = "dBm",
        IOType = ParameterIOType.Input
        )]

        [QTMParameter(ArgumentName = "NumberOfPackets",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Coarse number of packets required for test",
        DefaultValue = "100",
        IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "WaituntilVSGSent",
        DisplayHint = DisplayHints.NORMAL,
        Description = "True if want to wait until VSG is sent done, or False if dont want to wait while VSG is sending the packets",
        DefaultValue = "True",
        IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "WPAN 15.4 Packet Type", DefaultValue = "WPAN_15p4_QPSK_ALL_1")]
        #region     QTMTest
        /// <summary>
        /// This test is set VSG with waveforms file and runs number of packets specified.
        /// </summary>        
        [QTMTest(Description =
    "This test is set VSG with waveforms file and runs number of packets specified.")]
        #endregion
        public bool EnableVSG(out string errorMessage,
                                            int RxChannel, WPAN_15p4_PacketType PacketType,int NumberOfPackets,
                                            double PowerLevel, bool WaituntilVSGSent)
        {

            // Sets up the generator the same way as the receive tests, but without the 500 ms wait
            // and without touching the device. This lets a caller transmit packets while reading
            // device statistics elsewhere, for example through GetRxStats.
            errorMessage = "";            
            try
            {
                
                if (WPANTestBox != null)
                {
                    WPANTestBox.VSGModulationSet((RALNOZA.TILib.WCNTester.WPAN_15p4_PacketType)PacketType);
                }
                WPANTestBox.VSGSet((2405 + ((RxChannel - 11) * 5)), (PowerLevel + GetWPANPathLoss(WPAN15p4StationCalPathName, RxChannel)));
                WPANTestBox.VSGEnableRF(false, 0);
                // The packet count is passed to the generator here. The cleanup below shows that a
                // count of 0 is handled separately: RF is left on after the method returns.
                WPANTestBox.VSGEnableRF(true, NumberOfPackets);
                // Without waiting, the method returns while the generator may still be sending.
                // The caller must then finish the burst or turn RF off itself.
                if (WaituntilVSGSent == true)
                {
                    // Polls the completion state once even for a count of 0. Its result is
                    // discarded.
                    WPANTestBox.VSGSentDone();
                    if (NumberOfPackets != 0)
                    {
                        // Spins with no delay until the generator reports the burst complete.
                        // There is no timeout, so the method only returns once VSGSentDone reports
                        // true or throws.
                        while (WPANTestBox.VSGSentDone() == false)
                        {
                        }
                    }
                }
                // Returns true once the burst is started, and after it finishes when waiting was
                // requested.
                return true;
            }

            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);
                
                return false;
            }
            finally
            {

                try
                {
                    // With a count of 0, RF is left on after the method returns. With any other
                    // count it is switched off only when the caller chose to wait.
                    if ((WPANTestBox != null) && (NumberOfPackets != 0) && WaituntilVSGSent)
                    {
                        WPANTestBox.VSGEnableRF(false, 0);
                    }

                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    WPANQSPRLogger.LogException(ex);
                }
            }

        }
        #endregion 

        #region GetRxStats
        /// <summary>
        /// API to test  GetRxStats
        /// </summary>
        /// <param name="PacketSent"></param>
        /// <param name="errorMessage"></param>
        /// <param name="BER"></param>
        /// <param name="NumberofGoodPackets"></param>
        /// <param name="PER"></param>
        /// <returns></returns>
        [QTMParameter(ArgumentName = "BER", DisplayHint = DisplayHints.NORMAL,
        Description = "BER in percent",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        UnitOfMeasure = "%",
        UpperLimit = "0.1", LowerLimit = "0")]

        [QTMParameter(ArgumentName = "PER",
        DisplayHint = DisplayHints.NORMAL,
        Description = "PER in percent",        
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        UnitOfMeasure = "%")]
   
        [QTMParameter(ArgumentName = "PacketSent", DisplayHint = DisplayHints.NORMAL, Description = "Packets sents, if field is 0 or empty PER will not be calcualted", DefaultValue = "0",  IOType = ParameterIOType.Input)]
        #region     QTMTest
        /// <summary>
        /// This test is get Rx stats          
        /// </summary>        
        [QTMTest(Description =
    "This test is get Rx stats")]
        #endregion
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL,
        Description = "error message from test", DefaultValue = "",
        IOType = ParameterIOType.Output)]        
        [QTMParameter(ArgumentName = "NumberofGoodPackets",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Number of good packets received",
        DefaultValue = "",
        IOType = ParameterIOType.Output)]
        public bool GetRxStats(int PacketSent, out string errorMessage, out double BER,
                          out int NumberofGoodPackets,
                          out double PER)
        {
            // Reads the device's receive counters through the base-class helper, with no generator
            // setup and no cleanup block. The generator state is left exactly as the caller set
            // it, for example after EnableVSG.
            errorMessage = "";                           
            BER = -999;            
            NumberofGoodPackets = -999;
            // PER starts at 0 rather than -999, so a PacketSent of 0 reports 0 instead of an
            // unmeasured marker.
            PER = 0;
            try
            {                     
              
                RxStats RF;
                RF = new RxStats();               
                QTALogMgr.Log(" ");               
                // The helper fills BER and the packet counters through ref. The good-packet count
                // below is received packets minus errored ones.
                GetBERWithPacketsNum(ref BER, ref RF);             
                NumberofGoodPackets = (int)(RF.packetCount - RF.packetErrorCount);
                
                if (PacketSent != 0)
                {
                  // PER is the share of sent packets that did not arrive good. For example,
                  // sending 100 packets with 98 received and 3 errored gives 95 good, so PER = 5 /
                  // 100 * 100 = 5. If more good packets are counted than PacketSent, the result is
                  // negative.
                  PER= (double)(PacketSent - (int)(RF.packetCount - RF.packetErrorCount))/PacketSent * 100;
                }
                
                
                return true;

            }


            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);                
                return false;
            }
        }
        #endregion 

        #region Measure_PowerEVM
        /// <summary>
        /// API to measure power, EVM and various transmit parameters.
        /// <br></br><br></br>
        /// TP/154/PHY24/TRANSMIT-02 <b>[EVM]</b><br></br>
        /// TP/154/PHY24/TRANSMIT-04 <b>[Minimum Specified Tx Power]</b>        
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="TxChannel"></param>
        /// <param name="PacketType"></param>
        /// <param name="NumberOfAverages"></param>
        /// <param name="AvgPower"></param>
        /// <param name="EVM_ALL"></param>
        /// <param name="EVM_PSDU"></param>
        /// <param name="EVM_SHR_PHR"></param>
        /// <param name="EVMOffset_ALL"></param>
        /// <param name="EVMOffset_PSDU"></param>
        /// <param name="EVMOffset_SHR_PHR"></param>
        /// <param name="FreqError"></param>
        /// <param name="SymbolClockError"></param>
        /// <param name="LOLeakage"></param>
        /// <param name="SpecMargin_Lower"></param>
        /// <param name="SpecMargin_Upper"></param>
        /// <returns></returns>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL,
        Description = "error message from test", DefaultValue = "",
        IOType = ParameterIOType.Output)]

        [QTMParameter(ArgumentName = "TxChannel",
        DisplayHint = DisplayHints.NORMAL,
        Description = "TX channel (11-26)",
        DefaultValue = "11",
        IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.ENUM_LIST, Description = "Packet Type", DefaultValue = "WPAN_15p4_QPSK_ALL_1")]

        [QTMParameter(ArgumentName = "NumberOfAverages",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Number of averages/packets",
        DefaultValue = "3",
        IOType = ParameterIOType.Input,
        UnitOfMeasure = "",
        LowerLimit = "", UpperLimit = "")]



        [QTMParameter(ArgumentName = "AvgPower",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Transmit power in dBm",
        UnitOfMeasure = "dBm",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        LowerLimit = "-3", UpperLimit = "")]

        [QTMParameter(ArgumentName = "EVM_ALL",
        DisplayHint = DisplayHints.NORMAL,
        Description = "EVM for ALL parts of the packet",
        UnitOfMeasure = "%",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        LowerLimit = "0", UpperLimit = "35")]

        [QTMParameter(ArgumentName = "EVM_PSDU",
        DisplayHint = DisplayHints.NORMAL,
        Description = "EVM for PSDU (PHY service data unit)",
        UnitOfMeasure = "%",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        LowerLimit = "0", UpperLimit = "35")]

        [QTMParameter(ArgumentName = "EVM_SHR_PHR",
        DisplayHint = DisplayHints.NORMAL,
        Description = "EVM SHR_PHR (synchronization header / PHY header)",
        UnitOfMeasure = "%",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        LowerLimit = "", UpperLimit = "35")]

        [QTMParameter(ArgumentName = "EVMOffset_ALL",
        DisplayHint = DisplayHints.NORMAL,
        Description = "EVM offset ALL for compensated IQ offset",
        UnitOfMeasure = "%",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        LowerLimit = "0", UpperLimit = "35")]

        [QTMParameter(ArgumentName = "EVMOffset_PSDU",
        DisplayHint = DisplayHints.NORMAL,
        Description = "EVM offset PSDU for compensated IQ offset",
        UnitOfMeasure = "%",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        LowerLimit = "0", UpperLimit = "35")]

        [QTMParameter(ArgumentName = "EVMOffset_SHR_PHR",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Offset EVM for SHR_PHR (packet header) for compensated IQ offset",
        UnitOfMeasure = "%",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        LowerLimit = "0", UpperLimit = "35")]

        [QTMParameter(ArgumentName = "FreqError",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Frequency error",
        UnitOfMeasure = "Khz",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        LowerLimit = "35", UpperLimit = "65")]

        [QTMParameter(ArgumentName = "SymbolClockError",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Symbol Clock frequency error",
        UnitOfMeasure = "ppm",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        LowerLimit = "-20", UpperLimit = "20")]

        [QTMParameter(ArgumentName = "LOLeakage",
        DisplayHint = DisplayHints.NORMAL,
        Description = "LO leakage",
        UnitOfMeasure = "dB",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        LowerLimit = "", UpperLimit = "")]

        [QTMParameter(ArgumentName = "SpecMargin_Lower",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Spectrum margin Lower side",
        UnitOfMeasure = "dB",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        LowerLimit = "0", UpperLimit = "30")]

        [QTMParameter(ArgumentName = "SpecMargin_Upper",
        DisplayHint = DisplayHints.NORMAL,
        Description = "Spectrum margin Upper side",
        UnitOfMeasure = "dB",
        DefaultValue = "",
        IOType = ParameterIOType.Output,
        LowerLimit = "0", UpperLimit = "30")]
        #region     QTMTest
        /// <summary>
        /// This test measures power, EVM and various transmit parameters
        /// <br></br>
        /// TP/154/PHY24/TRANSMIT-02 [EVM]<br></br>
        /// TP/154/PHY24/TRANSMIT-04 [Minimum Specified Tx Power]
        /// </summary>        
        [QTMTest(Description =
    "This test measures power, EVM and various transmit parameters\r\n" +
    "TP/154/PHY24/TRANSMIT-02 [EVM]\r\n" +
    "TP/154/PHY24/TRANSMIT-04 [Minimum Specified Tx Power]")]
        #endregion     

        public bool Measure_PowerEVM(out string errorMessage,int TxChannel, WPAN_15p4_PacketType PacketType, 
                                     int NumberOfAverages,
                                     out double AvgPower,
                                     out double EVM_ALL,
                                     out double EVM_PSDU,
                                     out double EVM_SHR_PHR,
                                     out double EVMOffset_ALL,
                                     out double EVMOffset_PSDU,
                                     out double EVMOffset_SHR_PHR,
                                     out double FreqError,
                                     out double SymbolClockError,
                                     out double LOLeakage,
                                     out double SpecMargin_Lower,
                                     out double SpecMargin_Upper
                                                )
        {

            // Every measurement output is preset to -999 so the caller can tell unmeasured values
            // apart after a failure.
            errorMessage = "";
            AvgPower = -999;
            EVM_ALL = -999;
            EVM_PSDU = -999;
            EVM_SHR_PHR = -999;
            EVMOffset_ALL = -999;
            EVMOffset_PSDU = -999;
            EVMOffset_SHR_PHR = -999;
            FreqError = -999;
            SymbolClockError = -999;
            LOLeakage = -999;
            SpecMargin_Lower = -999;
            SpecMargin_Upper = -999;
            
            
            try
            {                        
                // The analyzer is tuned to the transmit channel before measuring, so the
                // measurement call below needs this order.
                SetVSAChannel(TxChannel);
                // One tester call returns power, the EVM variants, the frequency and clock errors,
                // LO leakage and both spectrum margins, averaged over NumberOfAverages packets of
                // the given type.
                WPANTestBox.MeasureTxPowerEVMFreqError(TxChannel, (RALNOZA.TILib.WCNTester.WPAN_15p4_PacketType)PacketType, NumberOfAverages, out AvgPower, out EVM_ALL, out EVM_PSDU, out EVM_SHR_PHR, out EVMOffset_ALL, out EVMOffset_PSDU, out EVMOffset_SHR_PHR, out FreqError, out SymbolClockError, out LOLeakage, out SpecMargin_Lower, out SpecMargin_Upper);                
                // Each result is passed through the class's RoundDouble helper before it is
                // returned, so every output gets the same rounding.
                AvgPower = RoundDouble(AvgPower);
                EVM_ALL = RoundDouble(EVM_ALL);
                EVM_PSDU = RoundDouble(EVM_PSDU);
                EVM_SHR_PHR = RoundDouble(EVM_SHR_PHR);
                EVMOffset_ALL = RoundDouble(EVMOffset_ALL);
                EVMOffset_PSDU = RoundDouble(EVMOffset_PSDU);
                EVMOffset_SHR_PHR = RoundDouble(EVMOffset_SHR_PHR);
                FreqError = RoundDouble(FreqError);
                SymbolClockError = RoundDouble(SymbolClockError);
                LOLeakage = RoundDouble(LOLeakage);
                SpecMargin_Upper = RoundDouble(SpecMargin_Upper);
                SpecMargin_Lower = RoundDouble(SpecMargin_Lower);

                return true;
            }

            catch (Exception ex)
            {
                errorMessage = ex.Message;
                WPANQSPRLogger.LogException(ex);               
                return false;
            }

        }
        #endregion
    }
}
