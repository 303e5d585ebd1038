/*
 * Defines the programming contract for driving a callbox test set across several radio
 * technologies, with no behaviour of its own. ICallBox holds the setup, channel, call-state,
 * power, correction and reset members that every technology shares. The CDMA, CDMA2000, 1xEVDO,
 * WCDMA, TD-SCDMA, GSM and LTE interfaces extend it, while ICallBoxUMTS stands apart and is mixed
 * into the WCDMA and GSM ones. Enums name the settings the methods accept, and structs carry the
 * readings they return. Every member here is bodiless, so any required call order or shared state
 * is up to the implementing classes.
 */
using System;

namespace RALNOZA.TILib.Callbox
{
    /// <summary>
    /// Test kinds assigned through ICallBox.TestType, grouped by technology prefix. Values are
    /// numbered implicitly upward from BASE at 0, so BASE is what an unassigned field of this type
    /// holds. Adding a member anywhere but the end renumbers every member after it, which matters
    /// wherever these values are stored or compared as integers.
    /// </summary>
    public enum MeasurementType
    {
        BASE,
        CDMA_WAVE_QUALITY,
        CDMA_SPUR_EMISSIONS,
        CDMA_MIN_POWER,
        CDMA_MAX_POWER,
        CDMA_FER,
        CDMA_TDSO_FER,
        EVDO_PER,
        GSM_BERROR,
        GSM_ORFS_MOD,
        GSM_ORFS_SWITCHING,
        GSM_PHASE_ERR,
        GSM_FREQ_ERR,
        GSM_TXPOWER,
        GSM_ALL_TX,
        WCDMA_MODANALYSIS,
        WCDMA_PCDERR,
        WCDMA_FREQ_ERR,
        WCDMA_ACLR,
        WCDMA_OBW,
        WCDMA_SEM,
        WCDMA_BER,
        LTE_TX_PWR,
        LTE_TPUT,
        TDSCDMA_BER,
        TDSCDMA_TX_PWR,
    }

    /// <summary>
    /// Implicitly numbered 0 to 2 in declaration order. This type has the same name as the
    /// MeasurementType.EVDO_PER member but is a separate enum, so the two cannot be compared or
    /// assigned to each other without a cast.
    /// </summary>
    public enum EVDO_PER
    {
        PER_PILOTGAIN,
        RTAP_REV_PER,
        FTAP_REV_PER,
       
    }
    /// <summary>
    /// ICallBoxLTE takes this in SetOperatingBandChange and SetOperatingFrequencyChange. Members
    /// are numbered implicitly, so BLINDHANDOVER is 0, REDIRECTION 1 and NONE 2; a field of this
    /// type that is never assigned therefore holds BLINDHANDOVER, not NONE.
    /// </summary>
    public enum HandOverMechanism
    {
        /// <summary>
        /// LTE to Other RAT using Blind handover
        /// </summary>
        BLINDHANDOVER, 
        /// <summary>
        /// LTE to 3G using Redirection
        /// </summary>
        REDIRECTION, 
        /// <summary>
        /// Default
        /// </summary>
        NONE 
    }

    /// <summary>
    /// Taken by ICallBoxGSM.SetLoopbackOption. ECHO is 0 here but 4 in GSM_TCHTestPatternType, so
    /// converting between the two enums by integer value turns ECHO into PN9 rather than ECHO;
    /// PRN15 and PN15 happen to share the value 1.
    /// </summary>
    public enum LoopbackOption
    {
        ECHO = 0,
        PRN15 = 1,
    }

    #region CDMA definitions

    /// <summary>
    /// Root contract that every technology interface below extends, except ICallBoxUMTS. It gathers
    /// members that do not depend on the air interface: instrument setup such as display,
    /// oscillator, test application, cable-loss correction, panel connectors and RF ports; the
    /// serving channel; call setup, state and teardown; base-station power; and reset and string
    /// sending. Technology interfaces add overloads of several of these members rather than
    /// replacing them, so the base versions stay callable on every callbox.
    /// </summary>
    public interface ICallBox
    {
        /// <summary>
        /// Note the the measurement must match the CB command type
        /// </summary>
        MeasurementType TestType { get; set; }
        bool CommandCheck { get; set; }

        void AutoStop(bool onOff);
        void EnableDisplay(bool onOff);
        void SetOscillator(OscillatorSource src);
        void SetTestApplication(string applicationName);
        /// <summary>
        /// Each of these takes one loss value for a single direction plus a cleanTable flag,
        /// whereas SetInputOutputCorrection sets both directions in one call without that flag.
        /// ICallBoxGSM adds overloads that also take a ServingCell.
        /// </summary>
        void SetInputCorrection(double loss, bool cleanTable);
        void SetOutputCorrection(double loss, bool cleanTable);
        void SetInputOutputCorrection(double Inputloss, double Outputloss);  // Use this method to set the RF connection cable loss in input and output paths
        void SetPanelConnectors(ConnectionConfiguration cfg);
        /// <summary>
        /// The channel is a plain int here. ICallBoxLTE overloads SetChannel with an LTECCType to
        /// address one carrier and adds SetChannel1, and ICallBoxUMTS sets downlink and uplink
        /// channels separately.
        /// </summary>
        void SetChannel(int channel);
        int  GetChannel();
        string GetBandClass();

        /// <summary>
        /// Check if the phone is connected to the basestation 
        /// </summary>
        bool isCallUp();        
        /// <summary>
        /// SetState takes a CallType while GetState returns a CallState, so the value read back is
        /// of a different type from the value written and cannot be compared with it directly.
        /// </summary>
        void SetState(CallType callType);
        void SetSingleShotMode(bool onOff);
        void StopCall();
        CallState GetState();
        /// <summary>
        /// Retrieve the callbox input power level reading in dBm
        /// </summary>
        double GetBstPower();
        /// <summary>
        /// Sets the callbox input power level to a given level. This method
        ///  affects the Callbox firmware.
        /// </summary>
        void SetBstPower(double power);
        /// <summary>
        /// Only ICallBox1xEVDO declares a matching GetMCC; the other interfaces offer SetMCC
        /// without a getter.
        /// </summary>
        void SetMCC(int mcc);
        /// <summary>
        /// ICallBoxGSM adds overloads of both frequency getters that take a ServingCell, and
        /// ICallBoxWCDMA adds GetDLFrequency and GetULFrequency alongside them.
        /// </summary>
        double GetTxFrequency();
        double GetRxFrequency();
        /// <summary>
        /// Sets one count on the shared interface, while ICallBoxWCDMA.MeasureAllTx takes its own
        /// numAverages argument on each call.
        /// </summary>
        void SetAveragingCount(int cnt);
        /// <summary>
        /// Alternative to the CDMATestCall.LDSTimer. This is to keep a constant coding scheme
        /// throughout the call.
        /// </summary>
        void SetCallDropTimer(bool onOff, double timer);
        void SetExpectedTxLevel(double level);
        /// <summary>
        /// Allows user to disable error rate test on callbox. 
        /// Diables all RLPM and BER measurements.
        /// </summary>
        void TurnOffErrorRateTest();
        
        /// <summary>
        /// Allows user to disable and turn off all measurements RLPM and BER
        /// change back to default test
        /// </summary>
        void TurnOffAllMeasurements();
        void DisableRFOutput();
        /// <summary>
        /// Two overloads exist, one with no arguments and one taking an int delay. SendString pairs
        /// its string with a delay in the same way; the signatures do not state the unit of either
        /// delay.
        /// </summary>
        void Reset();
        void Reset(int delay);
        void SendString(string data, int delay);
     
        void EnableAudioMeasurement(Network network, AudioType audioType);
        void EnableSignal(bool Enable);
        /// <summary>
        /// Input and output ports are chosen separately with the same RFPort type, while
        /// SetPanelConnectors takes a whole ConnectionConfiguration. ICallBoxLTE adds
        /// SetPanelConnectors overloads with diversity and carrier arguments.
        /// </summary>
        void SetInputRFPort(RFPort port);
        void SetOutputRFPort(RFPort port);

    }

    /// <summary>
    /// CDMA-family extension of ICallBox that adds power readings, a registration check and traffic
    /// gain. ICallBoxCDMAQC and ICallBoxWCDMA both build on it, so any WCDMA callbox exposes these
    /// members too.
    /// </summary>
    public interface ICallBoxCDMA : ICallBox
    {
        double GetTestPower();
        double GetMaxPower();
        double GetMinPower();
        bool isRegistered();
        void SetTrafficGain(double gain);   // in dBm
    }
    /// <summary>
    /// Listing ICallBox beside ICallBoxCDMA has no further effect in C#, because ICallBoxCDMA
    /// already inherits it; the repeated bases on the interfaces below carry the same meaning. This
    /// interface adds band control, ACPR and waveform-quality results, FER test settings, gains,
    /// network identifiers and power-control-bit modes.
    /// </summary>
    public interface ICallBoxCDMAQC : ICallBoxCDMA, ICallBox
    {
        /// <summary>
        /// The band here is a CDMABandClass. ICallBoxTDSCDMA and ICallBoxLTE declare SetBand with
        /// their own band enums, so a class implementing more than one of these interfaces gets
        /// separate overloads, since the parameter types differ.
        /// </summary>
        void SetBand(CDMABandClass band);
        CDMABandClass GetBand();
        ACPRresults GetACPRResults();
        WaveQresults GetChannelWaveformQuality();
        void SetConfidenceLevel(double level);
        void SetFERlimit(double lim);
        void SetNumberOfTestFrames(int num);
        void SetPilotGain(double gain);              // in dBm
        void SetAWGNLevel(double power, bool onOff);
        void SetPNOffset(int offset);
        /// <summary>
        /// The ESN is taken as an unsigned 32-bit value, unlike the long that
        /// ICallBoxCDMA2000.SetMobileID takes.
        /// </summary>
        void SetESN(UInt32 ESN);
        void PerformBandChanHandoff(Network newNetwork, int channel);
        void SetTxPowerControlState(bool autoOnOff);
        void SetPCBitsMode(PowerControlBits pcb);
        /// <summary>
        /// Returns PowerControlBits. ICallBoxWCDMA declares a parameterless GetPCBitsMode that
        /// returns WCDMA_PowerControlBits instead. C# cannot overload on return type alone, so a
        /// class implementing both interfaces must implement at least one of the two explicitly.
        /// </summary>
        PowerControlBits GetPCBitsMode();
    }

    /// <summary>
    /// Adds the following on top of ICallBoxCDMAQC: CDMA2000 mode setup, Scch settings for each
    /// link, access-probe power and sequence settings, OLTR stepping and results, GOUT parameters
    /// and results, timing, and SID, NID, rate-set and service-option configuration.
    /// </summary>
    public interface ICallBoxCDMA2000 : ICallBoxCDMAQC, ICallBoxCDMA, ICallBox
    {
        void SetCDMA2000Mode(CDMABandClass band);
        /// <summary>
        /// Every Scch method and SetTdsoDataSource take a fwdLink flag, so settings for the two
        /// link directions are made by separate calls to the same method with the flag flipped.
        /// </summary>
        void EnableScch(bool enable, bool fwdLink);
        /// <summary>
        /// Unlike most getters here, this one takes a base-station power argument. The access-probe
        /// step, sequence and step-count setters further down supply the other probe parameters.
        /// </summary>
        AccessProbeResults GetAccessProbePower(double bstPower);
        BaudRate GetBaudRate();
        void SetBaudRate(BaudRate rate);
        TimeResults GetElapsedTime();
        bool GetGOUTResults();
        int GetNumSymbolsPerFrame();
        OLTRResults GetOLTRResults();
        RateSet GetRateSet();
        ServiceOption GetServiceOption();
        double GetStandbyPwr();
        TimePhaseResults GetTimePhaseError();
        CodeChannelPowerResult MeasureCodeChannelPower(double flPower, int rate);
        void PerformBandHandoff(Network network);
        void SetAccessProbePowerStep(double power);//in dB             
        void SetAccessProbeSequence(int seq);
        void SetAccessProbeSteps(int steps);
        /// <summary>
        /// All five arguments are doubles, so the compiler cannot catch arguments passed in the
        /// wrong order. GetGOUTResults, declared above, returns only a bool.
        /// </summary>
        void SetGOUTParameters(double fallTimeUs, double riseTimeUs, double gatedAbsPowOffLvl, double gatedPowOffLvl, double gatedPowOnLvl);
        void SetNID(int nid);
        void SetOLTRPowerStep(double power);  //in dBm            
        void SetPagingGain(double gain);
        void SetRateSet(RateSet rateset);
        /// <summary>
        /// Sets both values in one call, alongside the separate SetRateSet and SetServiceOption;
        /// GetRateSet and GetServiceOption read them back.
        /// </summary>
        void SetRateSetandServiceOption(RateSet rateset, ServiceOption option);
        void SetRevision(Revision revision);
        void SetScchCodingType(SCHCoding codingType, bool fwdLink);
        void SetScchDataRate(SCHRate dataRate, bool fwdLink);
        void SetScchLevel(double level, bool fwdLink);
        void SetServiceOption(ServiceOption option);

        /// <summary>
        /// ICallBox1xEVDO declares its own SetSID(int) and a GetSID without extending this
        /// interface. The two declarations are separate members, although a single public method in
        /// a class implementing both interfaces satisfies them both.
        /// </summary>
        void SetSID(int sid);
        void SetSyncGain(double synchGain);
        void SetTdsoDataSource(TDSOSource tdsoDataSource, bool fwdLink);
        void SetTimer(int hour, int min, int sec);
        void SetTrafficChannel(int channel);
        /// <summary>
        /// The step direction is a bool. This method is declared beside SetOLTRPowerStep and
        /// GetOLTRResults.
        /// </summary>
        void StepPowerInOLTR(bool isStepUp);
        /// <summary>
        /// Verify that the inactive code channel is is within limits performing Transmit test
        /// </summary>
        /// <param name="limit">Limit Value for the Inactive Power</param>
        /// <param name="fLPower">Forward Power</param>
        /// <returns>True/False</returns>
        bool TestInactiveCodeChannelPower(double limit, double fLPower);
        void SetMobileID(long mobileIdNumber);
        ResultsFER GetResultsFerTest();
    }

    /// <summary>
    /// Standalone interface with no base that holds downlink and uplink channel, LAC and MNC
    /// members. ICallBoxWCDMA and ICallBoxGSM both list it, so WCDMA and GSM callboxes share these
    /// members without going through ICallBox.
    /// </summary>
    public interface ICallBoxUMTS
    {
        /// <summary>
        /// Downlink and uplink channels are set independently here, in addition to
        /// ICallBox.SetChannel; SetULChannelAuto takes a bool in place of a channel number.
        /// </summary>
        void SetDLChannel(int channel);//for handover to different channels
        void SetULChannel(int channel);
        void SetULChannelAuto(bool Auto);
        int GetLAC();
        void SetLAC(int lac);
        void SetMNC(int mnc);        
    }
    /// <summary>
    /// WCDMA extension that combines ICallBoxCDMA with ICallBoxUMTS. It adds mode and band setup;
    /// ACLR, OBW, SEM, modulation-analysis and code-domain-error results; BER; link-level and
    /// power-control settings; scrambling and channel codes; and voice, domain and security
    /// options.
    /// </summary>
    public interface ICallBoxWCDMA : ICallBoxCDMA, ICallBox, ICallBoxUMTS
    {
        void SetWCDMAMode();
        /// <summary>
        /// Returns an array of SEM_worstOffset, whereas GetSEM returns a single SEMData.
        /// </summary>
        SEM_worstOffset[] CharacterizeSEM();
        /// <summary>
        /// Takes only a downlink channel. ICallBoxGSM's FastHandoff also takes a band, so the two
        /// are separate overloads in any class implementing both interfaces.
        /// </summary>
        void FastHandoff(int downlinkCh);
        void SetWCDMABand(WCDMA_Band band);

        ACLRData GetACLRResults();
        ResultsBER GetBER();
        int GetDLChannel();
        double GetDLFrequency();
        double GetFrequencyError();
        WCDMA_PowerControlBits GetPCBitsMode();
        int GetULChannel();
        double GetULFrequency();
        ModData GetModulationAnalysis();
        OBWData GetOBW();
        double GetPeakCodeDomainError();
        SEMData GetSEM();
        void SetAttFlag(bool onOff);
        void SetAuthentication(AuthenticationMode auth);
        void SetFreqSep(double sep);
        void SetILPCAlgorithm(int algNumber);
        /// <summary>
        /// Sets the link levels to their nominal settings:<br/>
        /// Cell level: 16.5 dBm, Traffic AGC on, PCBIts: all up<br/>
        /// UE should be connected with factory downloaded CALs before using this method
        /// </summary>
        void SetNominalLevels();
        void SetPagingRepeat(bool onOff);
        void SetRLCReestablish(bool onOff);
        /// <summary>
        /// The rate is passed as a string, so its format is not checked at compile time.
        /// </summary>
        void SetSRBdrate(string rate);  // except DRB 
        void SetWCDMATestMode(CallType type);
        /// <summary>
        /// Takes an averaging count for this call only and returns all transmit results together in
        /// one WCDMA_TX_AllResults.
        /// </summary>
        WCDMA_TX_AllResults MeasureAllTx(int numAverages);
        void SetDPCHLevel(double level);
        /// <summary>
        /// Both factors are plain ints in the order betaC then betaD, so swapping them still
        /// compiles.
        /// </summary>
        void SetBetaCandBetaD(int betaC, int betaD);
        void SetDTCHDataPattern(WCDMA_DTCHDataPattern pattern);
        void SetDLPrimaryScrCode(int code);
        /// <summary>
        /// Set the DL DPCH 
        /// </summary>
        /// <param name="code">It will be in the range of 0-255 at to the idx value of SF </param>
        void SetDPCHChanCode(int code);
        void SetMaxDownlinkRate(WCDMA_DownLinkRate rate);
        /// <summary>
        /// The code is a uint paired with a WCDMA_ScrCodeType, while SetDLPrimaryScrCode takes an
        /// int.
        /// </summary>
        void SetULDPCHScrCode(uint code, WCDMA_ScrCodeType type);
        /// <summary>
        /// Sets the max power that the UE can use on the uplink during a HSxPA call.
        /// </summary>
        /// <param name="maxPwr">Max Power in dB</param>
        void SetMaxUplinkPwr(double maxPwr);
        /// <summary>
        /// Set the step size used during TPC is set to Adaptive
        /// </summary>
        /// <param name="stepSize">Step Size in dB</param>
        void SetILPCStepSize(int stepSize);
        /// <summary>
        /// Setter counterpart of GetPCBitsMode above. It uses WCDMA_PowerControlBits rather than
        /// the PowerControlBits of ICallBoxCDMAQC, so the two setters never collide as overloads.
        /// </summary>
        void SetPCBitsMode(WCDMA_PowerControlBits pcb);
        /// <summary>
        /// Enables/Disables the BCCH update status for a call for FastDormancy tests
        /// </summary>
        /// <param name="bcchState">Enabled/Disabled/Default</param>
        void SetBCCHUpdateState(BCCHUpdateStates bcchState);
        /// <summary>
        /// Chooses the type of band arbitator to be used
        /// </summary>
        /// <param name="bandArb">Band Arbitrator type</param>
        void SetBandArbitrator(WCDMA_BandArbSelect bandArb);
        /// <summary>
        /// Chooses the domain of communication, i.e., can be PSDomain, CSDomain or Both
        /// </summary>
        /// <param name="psDomain">Packet Switch Domain</param>
        void SetPSDomain(WCDMA_PSDomain psDomain);
        /// <summary>
        /// This method helps to make a FastDormancy call on callbox
        /// </summary>
        void StartWCDMACSCall();

        /// <summary>
        /// Allows user to configure a dedicated type i.e,voice or video call
        /// </summary>
        /// <param name="channel">Dedicated channel type</param>
        void SetDedicatedChannel(DedicatedChannelType channel);
        /// <summary>
        /// Allows user to choose the type of Data source to be used
        /// </summary>
        /// <param name="source">Chooses the type pf voice source</param>
        void SetVoiceDataSource(VoiceSource source);

        /// <summary>
        /// Allows user to choose the type of voice coder to be used
        /// </summary>
        /// <param name="actVoiceCoder">Active voice coder</param>
        void SetActiveVoiceCoder(ActiveVoiceCoder actVoiceCoder);
        /// <summary>
        /// Allows user to choose the narrow band data rate
        /// </summary>
        /// <param name="dataRate">Narrow band rate for AMR</param>
        void setNarrowbandActiveCodeSet(NarrowBandActiveSpeechDataRates dataRate);

        /// <summary>
        /// Allows user to choose the wide band data rate
        /// </summary>
        /// <param name="dataRate">Wide band rate for AMR</param>
        void setWidebandActiveCodeSet(WideBandActiveSpeechDataRates dataRate);


        /// <summary>
        /// Two independent flags, so authentication and security can be switched separately in one
        /// call; SetAuthentication takes an AuthenticationMode instead.
        /// </summary>
        void enableAuthenticationAndSecurityForUEData(bool enableAuthentication, bool enableSecurity);

        void enableUERegistrationWith2GSim(bool enable);
    }

    /// <summary>
    /// Extends ICallBoxWCDMA with pipe send, receive and clear members and a UE position reset.
    /// </summary>
    public interface ILabAppCallBoxWCDMA : ICallBoxWCDMA, ICallBoxCDMA, ICallBox, ICallBoxUMTS
    {
        /// <summary>
        /// DEBUG METHOD ONLY
        /// </summary>
        void SetupPipe(bool onOff);
        void SendTxPipe(int measureID, int msgBit, string message);
        /// <summary>
        /// Returns the reply text and reports its length and sequence number through out
        /// parameters. C# requires an implementation to assign both on every normal return.
        /// </summary>
        string ReceiveRxResponse(out int msgLen, out int seqNum);
        void ClearRRCPipe();
        void resetUEPosInfo();
    }

    //enums used by EVDO interface
    public enum HDR_ChannelType
    {
        /// <summary>
        /// Selects which channel GetCDPChannelPower reports on; the members are implicitly numbered
        /// from RRI_CHANNEL at 0 to DATA_CHANNEL at 3.
        /// </summary>
        RRI_CHANNEL,
        DRC_CHANNEL,
        ACK_CHANNEL,
        DATA_CHANNEL
    }

    /// <summary>
    /// Numbering starts at 1, so 0 is not a named member. An unassigned field holds 0, which
    /// Enum.IsDefined rejects and ToString prints as "0". The enum is used by SetHDRMode and
    /// GetHDRMode.
    /// </summary>
    public enum HDRTestMode
    {
        ForwardTAP = 1,
        ReverseTAP = 2
    }

    //structures for EVDO interface
    public struct HDR_CDPResult
    {
        /// <summary>
        /// Result of ICallBox1xEVDO.GetCDPChannelPower for one HDR_ChannelType. It pairs the Walsh
        /// code and spread factor with several code-domain power figures. As a struct it is copied
        /// on assignment, and an unfilled one holds zeros and false.
        /// </summary>
        public bool Q_Modulation;
        public int WalshCode;
        public int SpreadFactor;
        public double CodeDomainPower;
        public double TotalCodeDomainPower;
        public double NormalCodeDomainPower;
        public double RelativeCodeDomainPower;

    };
    public struct HDR_CDPNoiseResult
    {
        /// <summary>
        /// Result of GetCDPNoiseBinResult for one bin. That method is declared alongside
        /// GetCDPNumBins, which takes the same modulation flag.
        /// </summary>
        public int WalshCode;
        public int SpreadFactor;
        public double CodeDomainNoisePower;
        public double CodeDomainPower;
    };


    /// <summary>
    /// 1xEVDO extension of ICallBoxCDMAQC, so it also carries that interface's band and PCB
    /// members. It adds AP settings, release, SID, mode, ACK and DRC gains, FTAP and RTAP rates,
    /// HDR test mode, sector settings, code-domain measurements and PER results.
    /// </summary>
    public interface ICallBox1xEVDO : ICallBoxCDMAQC, ICallBoxCDMA, ICallBox
    {


        /// <summary>
        /// The AP setters mix types: the open-loop adjust and the sequence take ints, the preamble
        /// length is an int counted in frames, and the initial adjust, increment and power step are
        /// doubles.
        /// </summary>
        void SetAPOpenLoopAdjust(int level);
        void SetAPInitialAdjust(double pwr);
        void SetAPProbeIncrement(double stepSize);
        void SetAPSequence(int seqProbeNum);
        void SetAPPreambleLenInFrames(int pLength);
        void SetAPProbePowerStep(double pwr);
        EVDORelease Get1xEVDORelease();
        void Set1xEVDORelease(EVDORelease releaseVerion);

        void SetSID(int sid);
        int GetSID();

        void Set1xEVDOMode(CDMABandClass band);

        double GetACKGain();
        int GetATDirectedPackets();
        int GetCDPNumBins(bool modulation);
        HDR_CDPResult GetCDPChannelPower(HDR_ChannelType ChannelType);
        HDR_CDPNoiseResult GetCDPNoiseBinResult(bool modulation, int binNum);
        double GetDRCGain();
        int GetFtapRate();
        HDRTestMode GetHDRMode();
        int GetMCC();
        int GetPilotDropLvl();
        int GetRtapRate();
        void MakeHDRCodeDomainMeasurements();
        void SetACKGain(double gain);
        void SetATDirectedPackets(int percent);
        void SetATMaxPwr(int power);
        void SetControlChannelDataRate(EVDOCtrlCHDataRate rate);
        void SetDRCGain(double gain);
        /// <summary>
        /// The setters take index enums, while GetFtapRate and GetRtapRate return plain ints. A
        /// value read back must be cast to the enum before it is compared with, or passed back to,
        /// a setter.
        /// </summary>
        void SetFtapRate(FTAPRateIndex drcIndex);
        void SetFtapACKMode(EVDOACKMode mode);
        void SetHDRMode(HDRTestMode mode);
        void SetPilotDropLvl(int level);
        void SetRtapRate(RTAPRateIndex rate);
        void SetSlotstoMeasure(int slots);
        /// <summary>
        /// The sector ID goes in and comes out as a string, hexadecimal by its parameter name, and
        /// the type system does not check its format.
        /// </summary>
        void SetSectorID(string sectorIDinHex);
        string GetSectorID();
        void SetSectorSubnetMask(int mask);
        void SetReverseControlPowerStepSize(double stepsize);
        double GetReverseControlPowerStepSize();

        ResultsPER GetResultsPerTest();
        void SetFETapDrcRateIndex(FETAPRateIndex  index);
        void SetRETapPacketSizeIndex(RETAPPacketSizeIndex sizeIndex);

    }

    #endregion

    #region TD-SCDMA definitions
    /// <summary>
    /// TD-SCDMA extension of ICallBox with band, BER, uplink power control, an attach check and a
    /// member that turns BER measurement on.
    /// </summary>
    public interface ICallBoxTDSCDMA : ICallBox
    {
        void SetBand(TDSCDMABandClass band);
        /// <summary>
        /// Unlike the parameterless ICallBoxWCDMA.GetBER, this takes a double timeout; both return
        /// ResultsBER.
        /// </summary>
        ResultsBER GetBER(double timeout);
        void SetTxPowerControl(TDSCDMATxPowerControl UplinkPowerControl);
        bool IsAttached();
        void TurnOnBERMeas();
    }
    #endregion

    #region GSM definitions
    public enum GSM_BasebandBandwidth
    {
        BASEBAND_BANDWIDTH_2MHZ = 0,
        BASEBAND_BANDWIDTH_4MHZ = 1,
    }

    /// <summary>
    /// LastValidSync has the same value as SYNC_None, 2, which marks the top of the range 0 to 2.
    /// Because two names share that value, Enum.ToString or GetName for 2 may yield either name, so
    /// code should compare values rather than names. SetSyncMode takes this enum.
    /// </summary>
    public enum GSM_Syncs
    {
        SYNC_Midamble = 0,
        SYNC_Amplitude,
        SYNC_None,
        LastValidSync = 2
    }
    /// <summary>
    /// Implicit numbering gives TRIG_AUTO 0, TRIG_IMMEDIATE 1, TRIG_PROTOCOL 2 and TRIG_RISE 3.
    /// LastValidTrigSource is set to 3, the same value as TRIG_RISE, so the range is 0 to 3 and the
    /// same name ambiguity applies. SetTrigSource takes this enum.
    /// </summary>
    public enum GSM_Trigs
    {
        TRIG_AUTO,
        TRIG_IMMEDIATE,
        TRIG_PROTOCOL,
        TRIG_RISE,
        LastValidTrigSource = 3
    }

    /// <summary>
    /// Only PN9 is given a number, and the rest follow on: PN15 1, ALL0 2, ALL1 3, ECHO 4, VOICE 5,
    /// DATALB 6, and PAT0 through PAT9 as 7 through 16. ICallBoxGSM.SetTCHTestPattern takes this
    /// enum.
    /// </summary>
    public enum GSM_TCHTestPatternType
    {
        PN9 = 0,
        PN15,
        ALL0,
        ALL1,
        ECHO,
        VOICE,
        DATALB,
        PAT0,
        PAT1,
        PAT2,
        PAT3,
        PAT4,
        PAT5,
        PAT6,
        PAT7,
        PAT8,
        PAT9
    }

    /// <summary>
    /// Taken by SetSignalType. CCH_TCH_SIGNAL is its own value, 2, not a bitwise combination of the
    /// other two, since 0 | 1 gives 1.
    /// </summary>
    public enum GSM_OutputSignalType
    {
        CCH_SIGNAL=0,
        TCH_SIGNAL=1,
        CCH_TCH_SIGNAL=2
    }

    /// <summary>
    /// LOOPBACK_TYPE_C is 3, placed after LOOPBACK_TYPE_NONE at 2, so numeric order does not follow
    /// letter order. Config_RBER_FER_Meas and GetRBER_FER take this enum.
    /// </summary>
    public enum GSM_LoopbackType
    {
        LOOPBACK_TYPE_A=0,
        LOOPBACK_TYPE_B=1,
        LOOPBACK_TYPE_NONE=2,
        LOOPBACK_TYPE_C=3,
    } 

    public enum GSM_ChannelType
    {
        SACCH=0,
        FACCH=1
    }

    /// <summary>
    /// Filled by ICallBoxGSM.FetBLERResult and GetBERResult. bitsMeasured is an int count, while
    /// the error and throughput figures are doubles.
    /// </summary>
    public struct BLERResult
    {
        public double blkErr;
        public double tput;
        public int bitsMeasured;
    }

    /// <summary>
    /// Result of GetTxPwrResults: the average, maximum and minimum of transmit power in dBm and of
    /// time alignment in bits, as the field suffixes show.
    /// </summary>
    public struct GSM_TxPwrResults
    {
        public double AvgTxPower_dBm;
        public double MaxTxPower_dBm;
        public double MinTxPower_dBm;
        public double AvgTimeAlign_Bits;
        public double MaxTimeAlign_Bits;
        public double MinTimeAlign_Bits;
    }

    /// <summary>
    /// Returned by both GetORFS_Mod_Results and GetORFS_Sw_Results. The array fields are
    /// references, so an unassigned struct holds null arrays that must be checked before indexing.
    /// Copying the struct copies only the references, so both copies share the same arrays.
    /// </summary>
    public struct GSM_ORFS_Results
    {
        public double[] ORFS_Switching;       // in dBc
        public double[] ORFS_Modulation;      // in dBm
        public double ORFS_ModTxPwr30kHzBw;   // in dBm
    }

    /// <summary>
    /// Result of GetModAnalysis. Each quantity comes as an average, maximum and minimum with its
    /// unit in the field suffix. CarrierFreq_MHz and EVM_95thPercentile_pcnt are the exceptions, as
    /// single values.
    /// </summary>
    public struct GSM_ModAnalysisResults
    {
        public double AvgRMSPhaseError_Deg;
        public double MaxRMSPhaseError_Deg;
        public double MinRMSPhaseError_Deg;
        public double AvgPeakPhaseError_Deg;
        public double MaxPeakPhaseError_Deg;
        public double MinPeakPhaseError_Deg;
        public double CarrierFreq_MHz;
        public double AvgFreqError_Hz;
        public double MaxFreqError_Hz;
        public double MinFreqError_Hz;
        public double AvgFreqError_ppm;
        public double MaxFreqError_ppm;
        public double MinFreqError_ppm;
        public double AvgMagError_pcnt;
        public double MaxMagError_pcnt;
        public double MinMagError_pcnt;
        public double AvgRMSEVM_pcnt;
        public double MaxRMSEVM_pcnt;
        public double MinRMSEVM_pcnt;
        public double AvgPeakEVM_pcnt;
        public double MaxPeakEVM_pcnt;
        public double MinPeakEVM_pcnt;
        public double AvgOriginOffset_dB;
        public double MaxOriginOffset_dB;
        public double MinOriginOffset_dB;
        public double EVM_95thPercentile_pcnt;
    }

    /// <summary>
    /// Result of GetRBER_FER. Config_RBER_FER_Meas takes a separate sample count for each of the
    /// three rates, and GetRBER_FER takes the loopback type again.
    /// </summary>
    public struct GSM_RBER_Results
    {
        public double RBER_Ib;
        public double RBER_II;
        public double FER;
    }

    /// <summary>
    /// Result of GetBLER, which takes both sample counts that Config_BLER_Meas and
    /// Config_USF_BLER_Meas each take on their own.
    /// </summary>
    public struct GSM_RLER_Results
    {
        public double BLER;
        public double USF_BLER;
    }

    /// <summary>
    /// GSM extension of ICallBox and ICallBoxUMTS. It covers band and channel setup for broadcast,
    /// traffic and PDTCH channels, and Deferred twins of many of those setters. It also adds test
    /// start and completion, PVT, phase, frequency, ORFS and power results, BER, FER and BLER
    /// configuration and fetch, data-connection control and handovers.
    /// </summary>
    public interface ICallBoxGSM : ICallBox, ICallBoxUMTS
    {
        void SetGSMMode();
        void SetGSMMode(GSMBands gsmBand);
        void SetCellBand(GSMBands band);
        string GetCellBand();

        string GetPDTCHBandClass();
        int GetPDTChannel();

        /// <summary>
        /// Deferred setters mirror immediate ones with the same parameters; for example,
        /// SetTrafficChannel and SetDeferredTrafficChannel both take a band and a channel. The
        /// signatures give no other difference between them.
        /// </summary>
        void SetDeferredTCHBand(GSMBands band);
        void SetPDTCHBand(GSMBands band);
        void SetDeferredPDTCHBand(GSMBands band);

        void closeTest();
        void EnableTriggerOutput(bool onOff);

        PVTResults GetAllPVTResults();
        BERratio GetBERRORRatio();
        double GetMaxPeakPhaseError();
        double GetMinPeakPhaseError();
        int GetMSTXLevel();
        double GetORFSModulationPwr();
        PhaseFreqResults GetPhaseAndFreqError();
        double GetRMSPhaseError();
        double GetTXAveragePower();
        int GetSACCHRXFullNew();
        double GetWorstFreqError();
        void InitiateTest();
        bool isTestDone();
        void SetBERMeasureType(GSM_BER_MeasureType measType);
        void SetETSIBMode(ETSIBMode blerMeasureMode);
        void SetServingCelllActiveMode(ServingCell servingCell);
        void SetBERRORCloseLoopDelay(int delay);
        void SetBERRORSignalLoopbackControl(bool control);
        void SetBERRORSpeechFramesDelayAUTO(bool control);
        void SetBroadcastChannel(GSMBands band, int channel);
        void SetTrafficChannel(GSMBands band, int channel);
        void SetDeferredTrafficChannel(GSMBands band, int channel);
        void SetPDTCHChannel(int channel);
        void SetDeferredPDTCHChannel(int channel);
        /// <summary>
        /// Takes the level as a double, whereas setBCCHLevel and setTCHLevel further down take
        /// whole-number levels as ints.
        /// </summary>
        void SetCellPower(double power);
        void SetPDTCHP0(int P0Level);
        void SetPRedLevel(int level, int redLevel);
        void SetCellActive(bool onOff);
        void SetIMSI(string imsi);
        void SetPagingRepeatIMSI();
        void SetLoopbackOption(LoopbackOption opt);
        void SetULPCL(int level);
        void SetMSCCHLevel(int level);
        void SetMultiMeasurement(bool onOff);
        /// <summary>
        /// Offset lists are passed as strings, as are SetPVTTimeOffset's time and SetNeighborCell's
        /// channel list, so their format is not checked at compile time.
        /// </summary>
        void SetORFSModulationOffsets(string offsetListStr);
        void SetORFSSwitchingOffsets(string offsetListStr);
        void SetPVTTimeOffset(string time);
        void SetSyncMode(GSM_Syncs sync);
        void SetTrigSource(GSM_Trigs trig);

        GSM_ModAnalysisResults GetModAnalysis();
        GSM_TxPwrResults GetTxPwrResults();
        GSM_ORFS_Results GetORFS_Mod_Results();
        GSM_ORFS_Results GetORFS_Sw_Results();
        void Config_FACCH_FER_Meas(int FACCH_FER_Samples);
        void Config_FastBER_Meas(int FastBER_Samples);
        void Config_RBER_FER_Meas(GSM_LoopbackType loopbackType, int RBER_Ib_Samples, int RBER_II_Samples, int FER_Samples);
        void Config_BLER_Meas(int BLER_Samples);
        void Config_USF_BLER_Meas(int USF_BLER_Samples);
        void Config_SRB_BER_Meas(int iSRB_BER_Samples);
        double GetFACCH_FER(int FACCH_FER_Samples);
        double GetFastBER();
        GSM_RBER_Results GetRBER_FER(GSM_LoopbackType eLoopbackType);
        GSM_RLER_Results GetBLER(int BLER_Samples, int USF_BLER_Samples);
        double GetSRB_BER(int SRB_BER_Samples);
        string GetBandIndicator();
        void SetBandIndicator(Network eNetwork);
        /// <summary>
        /// The level is set per slot; GetMSTXLevel has both a per-slot overload and a parameterless
        /// one.
        /// </summary>
        void SetMSTXLevel(int TXLevel, int slot);
        void SetDeferredMSTXLevel(int TXLevel, int slot);
        int GetMSTXLevel(int slot);
        void SetNeighborCell(string channelListStr);
        void SetTCHTestPattern(GSM_TCHTestPatternType patternType);
        void SetTCHSlot(int slot);
        void SetTimingAdvance(int timingAdv);
        void SetSignalType(GSM_OutputSignalType type);
        void SetTSC(int TSC);
        void SetCodingSchemeGPRS(GPRS_CodingScheme codingScheme);
        void SetCodingSchemeEGPRS(EGPRS_CodingScheme codingScheme);
        void SetMeasurementObject(GSM_MeasObjectType measObject);
        void SetConnectionType(ConnectionType connectionType);
        void SetPollingInterval(int interval);
        void MultislotConfig(MultislotConfigType MSCfg);
        void SetUplinkStateFlag(int USF);
        void SetPuncturingScheme(int PS);
        void SetBitOffset(double bitOffset);
        void SetReferenceSlot(int slot);
        void SetAMRBitRate(double bitRate);
        bool isMSAttached();
        bool isMSDataConnected();
        bool StartDataConnection();
        void StopDataConnection();
        void InitBLERMeas();
        /// <summary>
        /// Both methods return a BLERResult and also hand one back through the out parameter. C#
        /// requires an implementation to assign that parameter before returning.
        /// </summary>
        BLERResult FetBLERResult(out BLERResult blerResult);
        BLERResult GetBERResult(out BLERResult blerResult);
        bool Handover();
        void FastHandoff(int newChannel, GSMBands newBand);
        void BandHandoff(int newChannel, GSMBands newBand, int MSTXlevel);
        DataConnectionStatus getDataConnectionStatus();
        bool dataconnectionLost();
        void SetDeferredCodingSchemeEGPRS(EGPRS_CodingScheme newcodingScheme);
        void SetDeferredCodingSchemeGPRS(GPRS_CodingScheme newcodingScheme);
        void SetDeferredMultislotConfig(MultislotConfigType newMSCfg);
        void SetDeferredPDTCHP0(int newP0Level);
        void SetDeferredULPCL(int newlevel);
        /// <summary>
        /// Overloads of ICallBox members that add a ServingCell argument; the base overloads
        /// without it remain available.
        /// </summary>
        double GetTxFrequency(ServingCell servingCell);
        double GetRxFrequency(ServingCell servingCell);
        void SetInputCorrection(double loss, bool cleanTable, ServingCell servingCell);
        void SetOutputCorrection(double loss, bool cleanTable, ServingCell servingCell);
        void setBCCHLevel(int leveldbm);
        void setTCHLevel(int leveldbm);
        void SetTrafficMode(GSMTrafficMode trafficMode);
        void SetTransmitDataBitStream(GSMTransmitBitStreamType BitStreamType);
        void SetAMRFullRateSpeechCodec(GSMFullRateAMRSpeechCodecs codec);
        void SetAMRWideBandFullRateSpeechCodec(GSMFullRateAMRWideBandSpeechCodecs codec);
    }
    #endregion

    #region LTE definitions
    /// <summary>
    /// Taken by PSWitchedACTion and returned by GetLTERRCState. The implicit values are CONNNECT 0,
    /// DISCONNNECT 1, DETACH 2 and UNKNOWN 3, so an unassigned field reads as CONNNECT.
    /// </summary>
    public enum LTEACTion
    {
        CONNNECT,
        DISCONNNECT,
        DETACH,
        UNKNOWN,
    }

    /// <summary>
    /// Values equal the band numbers, so (int)LTEBandClass.BAND_66 is 66 and a band number casts
    /// straight to the enum. Numbers 49 to 64 and most above 70 have no member; casting one still
    /// compiles but gives an unnamed value that Enum.IsDefined rejects. NOT_SET is 999, while an
    /// unassigned field holds 0, which is also unnamed.
    /// </summary>
    public enum LTEBandClass
    {
        BAND_1 = 1,
        BAND_2 = 2,
        BAND_3 = 3,                 
        BAND_4 = 4,
        BAND_5 = 5,
        BAND_6 = 6,
        BAND_7 = 7,
        BAND_8 = 8,
        BAND_9 = 9,
        BAND_10 = 10,
        BAND_11 = 11,
        BAND_12 = 12,
        BAND_13 = 13,
        BAND_14 = 14,
        BAND_15 = 15,
        BAND_16 = 16,
        BAND_17 = 17,
        BAND_18 = 18,
        BAND_19 = 19,
        BAND_20 = 20,
        BAND_21 = 21,
        BAND_22 = 22,
        BAND_23 = 23,
        BAND_24 = 24,
        BAND_25 = 25,
        BAND_26 = 26,
        BAND_27 = 27,
        BAND_28 = 28,
        BAND_29 = 29,
        BAND_30 = 30,
        BAND_31 = 31,
        BAND_32 = 32,
        BAND_33 = 33,
        BAND_34 = 34,
        BAND_35 = 35,
        BAND_36 = 36,
        BAND_37 = 37,
        BAND_38 = 38,
        BAND_39 = 39,
        BAND_40 = 40,
        BAND_41 = 41,
        BAND_42 = 42,
        BAND_43 = 43,
        BAND_44 = 44,
        BAND_45 = 45,
        BAND_46 = 46,
        BAND_47 = 47,
        BAND_48 = 48,
        BAND_65 = 65,
        BAND_66 = 66,
        BAND_67 = 67,
        BAND_68 = 68,
        BAND_69 = 69,
        BAND_70 = 70,
        BAND_252 = 252,
        BAND_255 = 255,
        NOT_SET = 999,
    }

    /// <summary>
    /// Identifies one component carrier: LTE_CC_PCC is 0, and SCC1 to SCC4 are 1 to 4. ICallBoxLTE
    /// methods that take it apply their setting to that carrier; their overloads without it take no
    /// carrier argument at all.
    /// </summary>
    public enum LTECCType
    {
        LTE_CC_PCC = 0,
        LTE_CC_SCC1 = 1,
        LTE_CC_SCC2 = 2,
        LTE_CC_SCC3 = 3,
        LTE_CC_SCC4 = 4,
    }

    /// <summary>
    /// Values are indexes from 0 to 5, not megahertz. For example, (int)LTE_CH_BW_10_MHZ is 3 and
    /// LTE_CH_BW_20_MHZ is 5, so code that needs the width in MHz cannot use the cast value.
    /// </summary>
    public enum LTEChannelBandwidth
    {
        LTE_CH_BW_1_4_MHZ = 0,      //1.4 MHz
        LTE_CH_BW_3_MHZ = 1,        //3 MHz
        LTE_CH_BW_5_MHZ = 2,        //5 MHz
        LTE_CH_BW_10_MHZ = 3,       //10 MHz
        LTE_CH_BW_15_MHZ = 4,       //15 MHz
        LTE_CH_BW_20_MHZ = 5,       //20 MHz
    }

    public enum LTEChannelType
    {
        AUTO = 0,
        PUSCH = 1,
        PUCCH = 2,
    }

    public enum LTECyclicPrefixType
    {
        NORMAL = 0,
        EXTENDED = 1,
    }

    /// <summary>
    /// Taken by SetPanelConnectors and ConfigureParameters; numbered 0 to 5 in declaration order.
    /// </summary>
    public enum LTEDiversity
    {
        SISO = 0,
        MIMO = 1,
        MIMO_2x2 = 2,
        MIMO_4x4 = 3,
        MIMO_4x2 = 4,
        MIMO_2_4x4_1_2x2 = 5,
    }

    public enum LTEFrameStructure
    {
        FDD = 0,
        TDD = 1,
    }

    public enum LTEModulation
    {
        LTE_MOD_QPSK = 0,       //QPSK constellation
        LTE_MOD_16_QAM = 1,     //16-QAM constellation
        LTE_MOD_64_QAM = 2,      //64-QAM constellation
        LTE_MOD_256_QAM = 3,      //256-QAM constellation
    }

    public enum LTEPUCCHFormat
    {
        F1 = 0,
        F1A = 1,
        F1B = 2,
        F2 = 3,
        F2A = 4,
        F2B = 5,
    }

    public enum LTERLCMode
    {
        LTE_RLC_MODE_UM = 0,
        LTE_RLC_MODE_AM = 1,
        LTE_RLC_MODE_TM = 2,
    }

    public enum LTETxPowerControl
    {
        CONSTANT=0,
        ALL_UP=1,
        ALL_DOWN=2,
        ALT=3,
        CLOSE_LOOP=4
    }

    /// <summary>
    /// Starts at 1, so 0 has no name and an unassigned field holds that unnamed value. SetDPCYcle
    /// takes this enum.
    /// </summary>
    public enum LTE_DPCYcle
    {
        RF32=1,
        RF64=2,
        RF128=3,
        RF256=4
    }

    /// <summary>
    /// Carries three MCS values for ConfigureDownlinkRMC; ConfigureUplinkRMC takes a single int mcs
    /// instead.
    /// </summary>
    public struct LTE_DLMCS
    {
        public int mcs1;
        public int mcs2;
        public int mcs3;
    }

    public struct LTE_TxPwrResults
    {
        public int integrity;
        public double txPwr_min;
        public double txPwr_max;
        public double txPwr_avg;
    }

    /// <summary>
    /// Returned by FetchTput and by the PCC, SCC and SCC2 variants, which all share this layout.
    /// </summary>
    public struct LTE_TputResults
    {
        public int Integrity;
        public int BadSubframes;
        public int TotalSubframes;
        public double BLER;
        public double Tput;
        public bool PassedWithConfidence;
    }

    /// <summary>
    /// LTE extension of ICallBox. It adds band, channel, bandwidth, EPRE and power settings for
    /// each carrier through LTECCType, and uplink and downlink resource-block configuration. It
    /// also covers frame structure and duplex mode, test modes, RMC setup, measurement start, wait,
    /// fetch and stop, RSRP readings, DRX, IMS and carrier-aggregation controls.
    /// </summary>
    public interface ICallBoxLTE : ICallBox
    {
        void SetDPCYcle(LTE_DPCYcle DPCYcle);
        void EnableULCA(bool Enable);
        void EnableDLMacPadding(bool Enable);
        void EnableULDynamicScheduling(bool Enable);
        void EnableUlHarq(bool Enable, int number);
        void EnableDlHarq(bool Enable, int number);
        void SetRLCMode(LTERLCMode RLCmode);
        void SetFrameStructure(LTEFrameStructure fs, int ULDLConfig, int SSubframe);
        /// <summary>
        /// Many members here have a twin whose name ends in 1 with identical parameters, such as
        /// SetFrameStructure1, SetTestMode1, SetBand1, SetChBandwidth1, SetTxPowerControl1,
        /// SetEPRELevel1, ConfigureParameters1, EnableRFOutput1 and SetChannel1. The signatures
        /// cannot tell them apart, so only the name chooses which one is called.
        /// </summary>
        void SetFrameStructure1(LTEFrameStructure fs, int ULDLConfig, int SSubframe);
        /// <summary>
        /// Uplink and downlink versions share a parameter list: resource-block count, start block,
        /// modulation, carrier and a bool flag. ConfigureDownlinkUDCHannelsPerCarrier adds an
        /// laaBand flag, and the TTI variants add an int DutyCycle.
        /// </summary>
        void ConfigureUplinkUDCHannels(int numRB, int startRB, LTEModulation modulation, LTECCType Type, bool peek);
        void ConfigureDownlinkUDCHannels(int numRB, int startRB, LTEModulation modulation, LTECCType Type, bool peek);
        void ConfigureDownlinkUDCHannelsPerCarrier(int numRB, int startRB, LTEModulation modulation, LTECCType Type, bool peak, bool laaBand);
        void ConfigureDownlinkUDTTIChannels(int numRB, int startRB, LTEModulation modulation, LTECCType Type, bool peek, int DutyCycle);
        void ConfigureDownlinkUDTTIChannelsPerCarrier(int numRB, int startRB, LTEModulation modulation, LTECCType Type, bool peek, int DutyCycle);
        void ConfigureUplinkUDTTICHannels(int numRB, int startRB, LTEModulation modulation, LTECCType Type, bool peek, int DutyCycle);

        void SetChannel1(int channel);
        void SetChannel(int channel, LTECCType Type);
        void SetChBandwidth(LTEChannelBandwidth chanBW, LTECCType Type);
        void EnableAggregatedCells(LTECCType Type);
        void SetBand(LTEBandClass band, LTECCType Type);
        /// <summary>
        /// Overloads ICallBox.SetPanelConnectors with diversity and carrier arguments, and a second
        /// overload adds a dual flag.
        /// </summary>
        void SetPanelConnectors(ConnectionConfiguration cfg, LTEDiversity Diversity, LTECCType Type);
        void SetPanelConnectors(ConnectionConfiguration cfg, LTEDiversity Diversity, LTECCType Type, bool dual);
        void SetTestMode(bool nonSignaling, SigMode Mode);
        void SetTestMode1(bool nonSignaling, SigMode Mode);
        void SetSecurity();
        void SetLTEMode();
        void SetBand(LTEBandClass band);
        void SetBand1(LTEBandClass band);
        void SetChBandwidth1(LTEChannelBandwidth chanBW);
        void SetChBandwidth(LTEChannelBandwidth chanBW);
        void SetTxPowerControl(LTETxPowerControl tpc);
        void SetTxPowerControl1(LTETxPowerControl tpc);
        void SetExpectedTxLevel1(double level);
        void SetEPRELevel(double power);
        void SetEPRELevel(double power, LTECCType Type);
        void SetEPRELevel1(double power, LTECCType Type);
        void SetFrameStructure(LTEFrameStructure fs);
        void SetFrameStructure1(LTEFrameStructure fs);
        void SetUECategory(int category);
        /// <summary>
        /// The downlink RMC takes its MCS values as an LTE_DLMCS and the uplink RMC takes a single
        /// int. Both take bandwidth, resource-block count, start block and modulation.
        /// </summary>
        void ConfigureDownlinkRMC(LTEChannelBandwidth chBW,
                                   int numRB, int startRB,
                                   LTEModulation modulation,
                                   LTE_DLMCS mcs);
        void ConfigureUplinkRMC(LTEChannelBandwidth chBW,
                                 int numRB, int startRB,
                                 LTEModulation modulation,
                                 int mcs);

        void SetTestMode(bool nonSignaling);
        /// <summary>
        /// Sets frame structure, band, bandwidth, modulation, diversity, carrier and the ULDLConfig
        /// and SSubframe ints in one call, overlapping the individual setters.
        /// </summary>
        void ConfigureParameters(LTEFrameStructure fs, LTEBandClass band, LTEChannelBandwidth chanBW, LTEModulation modulation, 
                                 LTEDiversity Diversity, LTECCType Type, int ULDLConfig, int SSubframe);
        void ConfigureParameters1(LTEFrameStructure fs, LTEBandClass band, LTEChannelBandwidth chanBW, LTEModulation modulation, 
                                 LTEDiversity Diversity, LTECCType Type, int ULDLConfig, int SSubframe);
        bool IsAttached();
        void EnableRFOutput();
        void EnableRFOutput1();
        /// <summary>
        /// The measurement members form a group: InitiateMeasurement, WaitForMeasurementToComplete
        /// with its checkCallStatus flag, the Fetch methods, CloseMeasurement and AbortMeasurement.
        /// The interface itself imposes no order between them.
        /// </summary>
        void InitiateMeasurement();
        void CloseMeasurement();
        void AbortMeasurement();
        void WaitForMeasurementToComplete(bool checkCallStatus);
        LTE_TxPwrResults FetchTxPower();
        LTE_TputResults FetchTput();
        LTE_TputResults FetchTputPCC();
        LTE_TputResults FetchTputSCC();
        LTE_TputResults FetchTputSCC2();
        bool RxResultsAvailable();
        void SetUserMargin(double userMargin);

        /// <summary>
        /// ConfidenceAutoStop and CellOnOffTimeout can be set through the interface, while the
        /// properties after them have only getters here.
        /// </summary>
        bool ConfidenceAutoStop { get; set; }
        int CellOnOffTimeout { get; set; }
        LTEChannelBandwidth ChannelBandwidth { get; }
        int DownlinkNumRB { get; }
        int DownlinkStartRB { get; }
        LTEModulation DownlinkModulation { get; }
        int UECategory { get;}
        int MaxRB { get; }

        /// <summary>
        /// RSRP readings for the primary carrier and two secondary carriers, matching the PCC, SCC
        /// and SCC2 throughput fetchers.
        /// </summary>
        double GetRSRP();
        double GetRSRPSCC();
        double GetRSRPSCC2();
        void ReducedPDCCH(bool option, LTECCType Type);
        void SetBstPower(double power, LTECCType type);
        void SetOperatingBandChange(HandOverMechanism mechanism);
        void SetOperatingFrequencyChange(HandOverMechanism mechanism);
        /// <summary>
        /// Connected DRX setup in one call: a DRX type, three timers as PDCCHSubFrame values, the
        /// long cycle as SubFrames and an int offset.
        /// </summary>
        void SetConnectedDRXSettings(DRXType drxType, PDCCHSubFrame onDurationTimer, PDCCHSubFrame inActivityTimer, PDCCHSubFrame RetransmissionTimer, SubFrames longDRXCycle, int offset);
        /// <summary>
        /// Bundles a subscriber ID with signalling type, AMR type, narrowband and wideband codec
        /// rates, an EVSBWOptions value and a media endpoint. The codec enums are the same ones
        /// ICallBoxWCDMA takes one at a time.
        /// </summary>
        void ConfigureVirtualSubscriber(int VirtualSubScriberId ,SignallingType signallingType, ActiveVoiceCoder amrTytpe, NarrowBandActiveSpeechDataRates nbCodecRate, WideBandActiveSpeechDataRates wbCodecRate, EVSBWOptions evsBWOption, MediaEndPoint mediaEndPoint);
        void SetIMSOverPS(bool isSupported);
        void ConfigureDAUSettings();
        void SetEPSNetworkFeatureSupport(bool enable);
        void SCCStateChange(LTECCType type,bool option);
        void PSWitchedACTion(LTEACTion type);
        LTEACTion GetLTERRCState();
        void SetDuplexMode(LTECCType carrier,LTEFrameStructure duplexMode);
        void SetRRConnection(bool enable, int RITimer);
        void SetPMax(bool pMax);
        void Enable2UL();
        void Enable2ULIntraband();
        string SignallingUnitState();
        /// <summary>
        /// ICallBoxLTE does not extend ICallBoxUMTS, so this SetMNC(int) is a separate declaration;
        /// a class implementing both interfaces can satisfy both with one public SetMNC(int).
        /// </summary>
        void SetMNC(int mnc);
        void EnableImsServer(bool enable);
        void StartIMSCall();
        void StopIMSCall();
        

    }
    #endregion

}
