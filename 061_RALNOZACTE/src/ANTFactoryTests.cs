/*
 * Runs factory tests of a phone's ANT radio as harness test methods that each return true on
 * success and log any exception to the Error window instead of throwing. The harness sets the
 * input properties, and setup tests store a configuration file name, a station calibration file
 * name and instrument handles. ConnectPhone then obtains the phone. ChannelPower makes the phone
 * transmit and reads the main channel power from the spectrum analyzer. Sensitivity plays an ARB
 * waveform from the signal generator at falling power levels and reads the phone's receive
 * counters to find the lowest level that meets the bit error limit. Both measurements correct for
 * station path loss at 2400 MHz plus FrequencyOffset.
 */
using System;
using System.Linq;
using System.Threading;
using System.Reflection;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using QC.QMSLPhone;
using RALNOZA.TestResource;

namespace RALNOZA.CTE
{
    /// <summary>
    /// Keeps the phone and instrument handles in fields between test calls, so the setup tests and
    /// ConnectPhone must run on the same instance before a measurement. A measurement called with a
    /// null handle throws NullReferenceException, which is logged, and the test returns false.
    /// </summary>
    [QTMTestClass]
    public class ANTFactoryTests
    {
        #region Parameters
        /// <summary>
        /// The TestList of each input names the test methods of this class that read the value.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Test instrument configuration file",
                      DisplayHint=DisplayHints.FILE,
                      TestList="SetInstrumentConfigFileName")]
        public string InstrConfigFileName
        {
            get { return instrConfigFilename;  }
            set { instrConfigFilename = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Station calibration data file",
                      DisplayHint=DisplayHints.FILE,
                      TestList="SetCalibrationFileName")]
        public string CalibrationFileName
        {
            get { return calibrationFileName; }
            set { calibrationFileName = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
              Description = "Instrument resource name in the instrument configuration file",
              TestList="SetResourceForISpectrumAnalyzer_OneButtonMeasurement, SetResourceForISignalGenerator_arb")]
        public string ResourceName
        {
            get { return resourceName; }
            set { resourceName = value; }
        }
        /// <summary>
        /// Added to FrequencyBand to give the carrier, so an offset of 40 puts the measurement, the
        /// generator and the path-loss lookup at 2440 MHz. As a byte it is limited to 0 to 255.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Transmit frequency offset from 2400 MHz",
                      TestList = "ChannelPower, Sensitivity",
                      UnitOfMeasure = "MHz")]
        public byte FrequencyOffset
        {
            get { return frequencyOffset; }
            set {frequencyOffset = value;}
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Channel bandwidth",
                      TestList = "ChannelPower",
                      UnitOfMeasure = "MHz")]
        public double Bandwidth
        {
            get { return bandwidth; }
            set { bandwidth = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Transmit path name",
                      TestList = "ChannelPower")]
        public string TxPathName
        {
            get { return txPathName; }
            set { txPathName = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "ARB file name on signal generator",
                      TestList = "Sensitivity")]
        public string ArbFileName
        {
            get { return arbFileName; }
            set { arbFileName = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Sample rate of arb file",
                      ParentName = "ArbFileName",
                      TestList = "Sensitivity",
                      UnitOfMeasure = "MHz")]
        public double SampleRate
        {
            get { return sampleRate; }
            set { sampleRate = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Receive path name",
                      TestList = "Sensitivity")]
        public string RxPathName
        {
            get { return rxPathName; }
            set { rxPathName = value; }
        }
        /// <summary>
        /// Step for the first, coarse part of the Sensitivity search. Sensitivity may set it to NaN
        /// while it runs and writes the saved value back before returning.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Initial power step",
                      ParentName = "FinePowerStep",
                      TestList = "Sensitivity",
                      UnitOfMeasure = "dBm")]
        public double CoarsePowerStep
        {
            get { return coarsePowerStep; }
            set { coarsePowerStep = value; }
        }
        /// <summary>
        /// Used as the step after the coarse phase ends, and also as the gap below which a passed
        /// level and a failed level count as adjacent.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Final power step",
                      TestList = "Sensitivity",
                      UnitOfMeasure = "dBm")]
        public double FinePowerStep
        {
            get { return finePowerStep; }
            set { finePowerStep = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Power value at which search starts",
                      ParentName = "FinePowerStep",
                      TestList = "Sensitivity",
                      UnitOfMeasure = "dBm")]
        public double StartPower
        {
            get { return startPower; }
            set { startPower = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Power value at which search stops",
                      ParentName = "FinePowerStep",
                      TestList = "Sensitivity",
                      UnitOfMeasure = "dBm")]
        public double StopPower
        {
            get { return stopPower; }
            set { stopPower = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Packet rate in Hz",
                      ParentName = "Packets",
                      TestList = "ChannelPower, Sensitivity",
                      UnitOfMeasure="Hz")]
        public ushort PacketRate
        {
            get { return packetRate; }
            set { packetRate = value; }
        }
        /// <summary>
        /// Packet count for the ChannelPower transmit run and for each fine-step receive run in
        /// Sensitivity. CoarsePackets replaces it while the search still uses the coarse step.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Total number of packets to Tx/Rx. 0 indicates continuous test",
                      TestList = "ChannelPower, Sensitivity")]
        public ushort Packets
        {
            get { return packets; }
            set { packets = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Total number of packets to Tx/Rx for initial search with coarse step size",
                      ParentName = "Packets",
                      TestList = "Sensitivity")]
        public ushort CoarsePackets
        {
            get { return coarsePackets; }
            set { coarsePackets = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Device number field of device address",
                      ParentName = "Packets",
                      TestList = "ChannelPower, Sensitivity")]
        public ushort DeviceNumber
        {
            get { return deviceNumber; }
            set { deviceNumber = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Device type field of device address",
                      ParentName = "Packets",
                      TestList = "ChannelPower, Sensitivity")]
        public ushort DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Transmission type field of device address",
                      ParentName = "Packets",
                      TestList = "ChannelPower, Sensitivity")]
        public ushort TransmissionType
        {
            get { return transmissionType; }
            set { transmissionType = value; }
        }
        /// <summary>
        /// Read as hex two characters per byte, so "0A1B" gives bytes 0x0A and 0x1B. An odd final
        /// character is ignored, and a non-hex pair throws FormatException, which makes the test
        /// return false.
        /// </summary>
        [QTMParameter(IOType = ParameterIOType.Input,
                      Description = "Data payload in the expected packet in hex format",
                      ParentName = "Packets",
                      TestList = "ChannelPower, Sensitivity")]
        public string DataPayload
        {
            get { return dataPayload; }
            set { dataPayload = value; }
        }
        #endregion
        #region Constants
        internal const string LogWindowName = "Log";
        internal const string ErrorWindowName = "Error";
        /// <summary>
        /// Also sets the length of the mask, spacing and bandwidth arrays passed to the ACP
        /// configuration.
        /// </summary>
        const int MaxOffsets = 6; // number of supported test frequency offsets
        const double FrequencyBand = 2400; // MHz
        /// <summary>
        /// Sensitivity compares this directly with a bit error rate already scaled to percent, so a
        /// level passes when at most 0.1 percent of bits are wrong.
        /// </summary>
        const double BERLimit = 0.1; // relative to total number of bits
        #endregion
        #region Tests
        [QTMTest]
        public bool SetInstrumentConfigFileName()
        {
            // Returns false only when the assignment throws. This try, log and return-flag shape
            // is repeated by every setup test.
            bool retVal = false;
            try
            {
              // Assigned on the ResourceManager type rather than on this instance, so the value is
              // not tied to a particular test object.
              ResourceManager.ConfigFileName = InstrConfigFileName;
              retVal = true;
            }
            catch (Exception e)
            {
                DebugMessage.Write(ErrorWindowName, e.Source + ": " + e.Message);
            }
            return retVal;
        }

        [QTMTest]
        public bool SetCalibrationFileName()
        {
            bool retVal = false;
            try
            {
                // ChannelPower and Sensitivity read path loss from this same station calibration
                // manager, so the file must be set before either measurement.
                QTAStationCalMgr.StationCalDataFileName = CalibrationFileName;
                retVal = true;
            }
            catch (Exception e)
            {
                 DebugMessage.Write(ErrorWindowName, e.Source + ": " + e.Message);
            }
            return retVal;
        }
        [QTMTest]
        public bool SetResourceForISpectrumAnalyzer_OneButtonMeasurement()
        {
          bool retVal = false;
          try
            {
                // The 'as' cast yields null when the named resource does not implement the
                // one-button analyzer interface. That case is logged and reported as false rather
                // than thrown.
                theSA = ResourceManager.GetAnInstrument(ResourceName, this) as ISpectrumAnalyzer_OneButtonMeasurement;
                if (theSA == null)
                {
                    DebugMessage.Write(ErrorWindowName, System.Reflection.MethodInfo.GetCurrentMethod().Name
                        + ": GetAnInstrument returned null for ISpectrumAnalyzer_demodulation");
                }
                else
                {
                    retVal = true;
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write(ErrorWindowName, e.Source + ": " + e.Message);
            }
            return retVal;
        }
        [QTMTest]
        public bool SetResourceForISignalGenerator_arb()
        {
          bool retVal = false;
          try
            {
                // Uses the same ResourceName input as the analyzer setup, so the input must name
                // the generator's resource when this test runs.
                theSG = ResourceManager.GetAnInstrument(ResourceName, this) as ISignalGenerator_arb;
                if (theSG == null)
                {
                    DebugMessage.Write(ErrorWindowName, System.Reflection.MethodInfo.GetCurrentMethod().Name
                        + ": GetAnInstrument returned null for ISignalGenerator_arb");
                }
                else
                {
                    retVal = true;
                }
            }
            catch (Exception e)
            {
                DebugMessage.Write(ErrorWindowName, e.Source + ": " + e.Message);
            }
            return retVal;
        }
        [QTMTest]
        [QTMParameter(ArgumentName = "targetType",
                       Description = "Target Type APQ or MSM")]
        public bool ConnectPhone(
            Phone.TargetType targetType)
        {
            try
            {
                // Reuses an existing phone object on later connects and fetches PhoneInstance only
                // the first time.
                if (phone == null)
                {
                    phone = Phone.PhoneInstance;
                }
                phone.ConnectToServer(65535, targetType);
                DebugMessage.Write(LogWindowName, "Connected to Phone.");
                return true;
            }
            catch (Exception e)
            {
                DebugMessage.Write(ErrorWindowName, "ConnectPhone failed:" + e.Source + ": " + e.Message);
                return false;
            }
        }
        [QTMTest]
        public bool DisconnectPhone()
        {
            bool retVal = false;
            try
            {
                // If ConnectPhone never succeeded, phone is null and the resulting exception is
                // logged, so the test returns false.
                phone.DisconnectServer();
                retVal = true;
            }
            catch (Exception e)
            {
                DebugMessage.Write(ErrorWindowName, e.Source + ": " + e.Message);
            }
            return retVal;
        }
        [QTMTest]
        public bool ChannelPower(out double channelPower)
        {
          bool retVal = false;
          channelPower = 0;
          try
          {
              // All six mask flags stay false and all spacings and bandwidths stay zero. Only the
              // centre frequency and Bandwidth shape the measurement, and only mainChannelPower is
              // read back.
              bool[] maskSelection = new bool[MaxOffsets];
              double[] channelSpacing = new double[MaxOffsets];
              double[] adjOffsetBandwidth = new double[MaxOffsets];
             
              byte[] packet = new byte[DataPayload.Length / 2];
              for (int i = 0; i < packet.Length; ++i)
              {
                  packet[i] = Convert.ToByte(DataPayload.Substring(2 * i, 2), 16);
              }
              // The phone is started transmitting before the analyzer is configured and read, so
              // the reading is taken while the burst is on air.
              phone.FTM_ANT_Transmitter_Test(FrequencyOffset, PacketRate, Packets, DeviceNumber, DeviceType, TransmissionType, packet);
              theSA.ConfigureOneButtonACP(new SAACPConfig(FrequencyBand + FrequencyOffset, Bandwidth, maskSelection, channelSpacing, adjOffsetBandwidth));
              SAACPResult acpResult = new SAACPResult();
              theSA.GetOneButtonACP(out acpResult);
              // Ends the phone's test mode once the reading has been taken.
              phone.FTM_ANT_Reset_Test();
              // Path loss is added back to give the level at the phone. A -12 dBm reading with 1.5
              // dB loss at 2440 MHz gives -10.5 dBm.
              channelPower = acpResult.mainChannelPower + QTAStationCalMgr.GetPathLoss(TxPathName, FrequencyBand + FrequencyOffset);
              DebugMessage.Write(LogWindowName, "Channel power = " + channelPower + " dBm");
              retVal = true;
          }
          catch (Exception e)
          {
              DebugMessage.Write(ErrorWindowName, e.Source + ": " + e.Message);
          }
          return retVal;
        }
        [QTMTest]
        public bool ANT_Transmitter_Test(byte FrequencyOffset, double PacketRate, ushort NumberOfPackets, ushort DeviceNumber, ushort DeviceType, ushort TransmissionType, string DataPayload)
        {
            bool retVal = false;
            try
            {
                // Uses the same hex decoding as ChannelPower. Every setting comes from the
                // arguments instead of the properties, and no FTM_ANT_Reset_Test call follows the
                // start here.
                byte[] packet = new byte[DataPayload.Length / 2];
                for (int i = 0; i < packet.Length; ++i)
                {
                    packet[i] = Convert.ToByte(DataPayload.Substring(2 * i, 2), 16);
                }
                phone.FTM_ANT_Transmitter_Test(FrequencyOffset, PacketRate, NumberOfPackets, DeviceNumber, DeviceType, TransmissionType, packet);
                retVal = true;
            }
            catch (Exception e)
            {
                DebugMessage.Write(ErrorWindowName, e.Source + ": " + e.Message);
            }
            return retVal;
        }
        [QTMTest]
        public bool Sensitivity(out double sensitivity, out double lostPacketRate, out double crcErrorRate, out double packetErrorRate, out double bitErrorRate, out ushort packetsReceived, out ushort packetsLost, out ushort packetsWithBadCRC, out uint totalBitErrors, out ushort syncLosses)
        {
            bool retVal = false;
            // Saved so the restore after the try and catch can undo the NaN substitution made
            // during a search with equal steps.
            double initialCoarsePowerStep = CoarsePowerStep;
            // The outputs keep these NaN or zero values if no level ever passes or if the test
            // throws.
            sensitivity = lostPacketRate = crcErrorRate = packetErrorRate = bitErrorRate = double.NaN;
            syncLosses = packetsReceived = packetsLost = packetsWithBadCRC = 0;
            totalBitErrors = 0;
            try
            {
                DebugMessage.Clear(LogWindowName);
                // Tunes the generator, loads and starts the ARB file and enables RF before any
                // level is set.
                ConfigureArb();
                Phone.ANT_TestStatus testStatus = default(Phone.ANT_TestStatus);
                ushort received = 0;
                ushort lost = 0;
                ushort badCRC = 0;
                uint bitErrors = 0;
                ushort syncLoss = 0;
                double lostPacketRatePercentage;
                double crcErrorRatePercentage;
                double packetErrorRatePercentage;
                // One path loss value at the carrier serves every level. The generator is driven
                // pathLoss above the wanted level, and every logged or returned level subtracts it
                // again.
                double pathLoss = QTAStationCalMgr.GetPathLoss(RxPathName, FrequencyBand + FrequencyOffset);
                double testPower = StartPower + pathLoss;
                double searchStep = CoarsePowerStep;
                // passedLevel and failedLevel bracket the threshold in dBm at the phone.
                // perAtPassedLevel and perAtFailedLevel hold the bit error percent at each bound,
                // with 100 meaning no usable result.
                double passedLevel = StartPower;
                double failedLevel = StopPower;
                double perAtPassedLevel = 0;
                double perAtFailedLevel = 100;
                byte[] packet = new byte[DataPayload.Length / 2];
                for (int i = 0; i < packet.Length; ++i)
                {
                    packet[i] = Convert.ToByte(dataPayload.Substring(2 * i, 2), 16);
                }
                // hasPassed becomes true when a failing level has just stepped power back up.
                // stepHasChanged is true only for the iteration in which the coarse step switched
                // to the fine one.
                bool hasPassed = false;
                bool stepHasChanged = false;
                // Runs from StartPower down to StopPower, or until the harness posts a stop or
                // abort, unless a break below ends the search first.
                while (testPower >= StopPower + pathLoss && !QTMInfo.CheckForAnyStopAbortMsg)
                {
                    theSG.SetAmplitude(testPower);
                    Thread.Sleep(1000);
                    // Coarse runs use CoarsePackets and fine runs use Packets. Once
                    // CoarsePowerStep is NaN this comparison is always false.
                    ushort packetNumber = searchStep == CoarsePowerStep ? CoarsePackets : Packets;
                    phone.FTM_ANT_Receiver_Test(FrequencyOffset, PacketRate, packetNumber, DeviceNumber, DeviceType, TransmissionType, packet);
                    // Waits roughly as long as the packets take, using integer arithmetic: 200
                    // packets at 50 Hz gives 4000 ms. A PacketRate of 0 throws
                    // DivideByZeroException, which ends the test with false.
                    Thread.Sleep(1000 * packetNumber / PacketRate);
                    do
                    {
                        // Polls with no delay until the phone reports that the run is no longer
                        // Running, refreshing the ref counters on each call.
                        phone.FTM_ANT_Receiver_Test_Result_Status(ref received, ref lost, ref badCRC, ref bitErrors, ref syncLoss, ref testStatus);
                    } 
                    while (testStatus == Phone.ANT_TestStatus.Running);
                    // When nothing was received or lost, the denominator here and in the packet
                    // error rate is zero, so both rates become NaN.
                    lostPacketRatePercentage = 100.0 * lost / (received + lost);
                    crcErrorRatePercentage = received > 0 ? 100.0 * badCRC / received : 0;
                    packetErrorRatePercentage = 100.0 * (lost + badCRC) / (received + lost);
                    // Bit error percent over the received packets, counting each as the payload
                    // plus 7 bytes. With an 8-byte payload, 100 packets are 12000 bits, and 6 bit
                    // errors give 0.05. The value is NaN when nothing arrived, and that counts as
                    // a failure.
                    double perHex = received > 0 ? 100.0 * bitErrors / (received * (packet.Length + 7) * 8) : double.NaN;
                    // Logs one row per level: the level at the phone, lost packet percent, bit
                    // error percent, then the raw counters.
                    DebugMessage.Write(LogWindowName, string.Format("{0,8}\t{1:F6}\t{2:F6}\t{3,8}\t{4,8}\t{5,8}\t{6,8}\t{7,8}", testPower - pathLoss, lostPacketRatePercentage, perHex, received, lost, badCRC, bitErrors, syncLoss));
                    // In this pass branch, the results of the level become the outputs, so the
                    // method returns the last passing level it reached.
                    if (perHex <= BERLimit && !double.IsNaN(perHex))
                    {
                        lostPacketRate = lostPacketRatePercentage;
                        crcErrorRate = crcErrorRatePercentage;
                        packetErrorRate = packetErrorRatePercentage;
                        bitErrorRate = perAtPassedLevel = perHex;
                        packetsReceived = received;
                        packetsLost = lost;
                        packetsWithBadCRC = badCRC;
                        totalBitErrors = bitErrors;
                        syncLosses = syncLoss;
                        sensitivity = passedLevel = testPower - pathLoss;
                        // In the fine phase, a pass right after stepping up from a measured
                        // failure (failed rate below 100) ends the search at this level.
                        if (perAtFailedLevel < 100 && searchStep != CoarsePowerStep)
                        {
                            if (hasPassed) { break; }
                        }
                        // If the bracket has narrowed to less than one fine step without a
                        // step-up, failedLevel moves one step lower and is marked unmeasured so
                        // the search keeps descending.
                        if (!hasPassed && Math.Abs(passedLevel - failedLevel) < FinePowerStep)
                        {
                            failedLevel -= searchStep;
                            perAtFailedLevel = 100;
                        }
                        testPower -= searchStep;
                        hasPassed = false;
                        continue;
                    }
                    // In this fail branch, the level becomes the failure bound, and a NaN rate is
                    // stored as 100.
                    failedLevel = testPower - pathLoss;
                    perAtFailedLevel = double.IsNaN(perHex) ? 100 : perHex;
                    // The step switch and the stop below apply only when the last pass recorded a
                    // non-zero bit error rate. Otherwise the failure just steps power back up.
                    if (perAtPassedLevel > 0)
                    {
                        if (searchStep == CoarsePowerStep)
                        {
                            stepHasChanged = true;
                            searchStep = FinePowerStep;
                            // With equal steps, CoarsePowerStep is made NaN so the phase test
                            // above sees the fine phase from now on. The property is restored
                            // before the test returns.
                            CoarsePowerStep = FinePowerStep == CoarsePowerStep ? double.NaN : CoarsePowerStep;
                        }
                        else if (!hasPassed)
                        {
                            // A fine-phase failure that does not follow a step-up ends the search
                            // and returns the last passing level.
                            sensitivity = passedLevel;
                            break;
                        }
                    }
                    // After a step-up, if the passed and failed levels are closer than one fine
                    // step, the passed bound moves up one step and its rate is cleared.
                    if (hasPassed && Math.Abs(passedLevel - failedLevel) < FinePowerStep)
                    {
                        passedLevel += searchStep;
                        perAtPassedLevel = 0;
                    }
                    // Right after the switch to the fine step, power jumps back to the last
                    // passing level if the average of the two bracketing rates exceeds BERLimit,
                    // and stays put otherwise. Any other failure raises power by searchStep. With
                    // zero loss, a pass at -92 with 0.05 and a fail at -94 with 0.5 average 0.275,
                    // so the next run is at -92 with the fine step.
                    testPower += stepHasChanged ? ((perAtPassedLevel + perAtFailedLevel) / 2 > BERLimit ? passedLevel + pathLoss - testPower : 0) : searchStep;
                    // A failure without a step switch marks the next run as a step-up. After a
                    // switch, the flag and the passing rate start over.
                    hasPassed = !stepHasChanged;
                    perAtPassedLevel = stepHasChanged ? 0 : perAtPassedLevel;
                    stepHasChanged = false;
                }
                // Reached whether the loop ended by break, by falling below StopPower or by a stop
                // or abort message.
                theSG.EnableRFOutput(false);
                theSG.SetARBOn(false);
                retVal = true;
            }
            catch (Exception e)
            {
                DebugMessage.Write(ErrorWindowName, e.Source + ": " + e.Message);
            }
            // Runs after both the success path and the catch path, so the next call starts with
            // the configured coarse step.
            CoarsePowerStep = initialCoarsePowerStep;
            return retVal;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Sets the generator to the same carrier used for the path-loss lookup, loads and selects
        /// the waveform by file name, starts the ARB, applies the sample rate in MHz and enables RF
        /// output.
        /// </summary>
        private void ConfigureArb()
        {
            theSG.SetFrequency(FrequencyBand + FrequencyOffset, SGFrequencyUnits.MHz);
            theSG.LoadWaveformToMemory(ArbFileName);
            theSG.SelectWaveformFromMemory(ArbFileName);
            theSG.SetARBOn(true);
            theSG.SetSampleRate(SampleRate, SGFrequencyUnits.MHz);
            theSG.EnableRFOutput(true);
        }
   #endregion

        #region Global Vars
        /// <summary>
        /// These three handles stay null until ConnectPhone and the two SetResource tests succeed.
        /// </summary>
        private Phone phone;
        private ISpectrumAnalyzer_OneButtonMeasurement theSA;
        private ISignalGenerator_arb theSG;
        private string instrConfigFilename;
        private string calibrationFileName;
        private string resourceName;
        private byte frequencyOffset;
        private double bandwidth;
        private string txPathName;
        private string arbFileName;
        private double sampleRate;
        private string rxPathName;
        /// <summary>
        /// Holds NaN only while Sensitivity runs a search whose coarse and fine steps are equal.
        /// </summary>
        private double coarsePowerStep;
        private double finePowerStep;
        private double startPower;
        private double stopPower;
        private ushort packetRate;
        private ushort packets;
        private ushort coarsePackets;
        private ushort deviceNumber;
        private ushort deviceType;
        private ushort transmissionType;
        private string dataPayload;
        #endregion
    }
}
