/*
 * Declares plain data types: an int-backed enum whose named members carry fixed numeric IDs, and
 * value structs that hold spectrum, coefficient, complex-number and waveform fields. None of the
 * types has behaviour. They only fix names, numeric values, field types and field order, so
 * callers can pass or cast them as whole units. Changing an enum value, or a field's type or
 * position, changes what every consumer of these types receives.
 */
using System;

namespace RALNOZA.TILib.WCNTester
{
    /**
     * ******************************************************************************************
     ******************************  Type and Constant Definitions  *****************************
     ******************************************************************************************
     */
    public enum niRFSAPropertiesMirror : int
    {
        /// <summary>
        /// Members fall in two numeric bands, one starting at 1050002 and one at 1150001. The
        /// numbering has gaps (there is no 1150031, for example), so no value can be worked out
        /// from a member's position, and each must stay exactly as written.
        /// </summary>
        RangeCheck = 1050002,
        QueryInstrumentStatus = 1050003,
        Cache = 1050004,
        Simulate = 1050005,
        RecordCoercions = 1050006,
        DriverSetup = 1050007,
        InterchangeCheck = 1050021,
        SpecificDriverPrefix = 1050302,
        IoResourceDescriptor = 1050304,
        LogicalName = 1050305,
        SupportedInstrumentModels = 1050327,
        InstrumentFirmwareRevision = 1050510,
        InstrumentManufacturer = 1050511,
        InstrumentModel = 1050512,
        SpecificDriverVendor = 1050513,
        SpecificDriverDescription = 1050514,
        SpecificDriverRevision = 1050551,
        /// <summary>
        /// Casting a member to int gives exactly the listed value; for example,
        /// (int)AcquisitionType is 1150001.
        /// </summary>
        AcquisitionType = 1150001,
        SpectrumCenterFrequency = 1150002,
        SpectrumSpan = 1150003,
        ReferenceLevel = 1150004,
        Attenuation = 1150005,
        MixerLevel = 1150006,
        IqRate = 1150007,
        NumberOfSamplesIsFinite = 1150008,
        NumberOfSamples = 1150009,
        NumberOfRecordsIsFinite = 1150010,
        NumberOfRecords = 1150011,
        PowerSpectrumUnits = 1150012,
        ResolutionBandwidth = 1150013,
        ResolutionBandwidthType = 1150014,
        SpectrumNumberOfAverages = 1150015,
        SpectrumAveragingMode = 1150016,
        FftWindowType = 1150017,
        NumberOfSpectralLines = 1150018,
        RefClockSource = 1150019,
        RefClockRate = 1150020,
        DigitizerSampleClockTimebaseSource = 1150021,
        DigitizerSampleClockTimebaseRate = 1150022,
        PxiChassisClk10Source = 1150023,
        StartTriggerType = 1150024,
        DigitalEdgeStartTriggerSource = 1150025,
        DigitalEdgeStartTriggerEdge = 1150026,
        ExportedStartTriggerOutputTerminal = 1150027,
        RefTriggerType = 1150028,
        DigitalEdgeRefTriggerSource = 1150029,
        DigitalEdgeRefTriggerEdge = 1150030,
        ExportedRefTriggerOutputTerminal = 1150032,
        StartToRefTriggerHoldoff = 1150033,
        RefToRefTriggerHoldoff = 1150034,
        RefTriggerPretriggerSamples = 1150035,
        AdvanceTriggerType = 1150036,
        DigitalEdgeAdvanceTriggerSource = 1150037,
        ExportedAdvanceTriggerOutputTerminal = 1150038,
        ArmRefTriggerType = 1150039,
        DigitalEdgeArmRefTriggerSource = 1150040,
        ExportedReadyForStartEventOutputTerminal = 1150041,
        ExportedReadyForAdvanceEventOutputTerminal = 1150042,
        ExportedReadyForRefEventOutputTerminal = 1150043,
        ExportedEndOfRecordEventOutputTerminal = 1150044,
        FetchRelativeTo = 1150045,
        FetchOffset = 1150046,
        RecordsDone = 1150047,
        DigitalIfEqualizationEnabled = 1150048,
        FftWindowSize = 1150049,
        FftSize = 1150050,
        DeviceTemperature = 1150051,
        SerialNumber = 1150053,
        IqPowerEdgeRefTriggerSource = 1150055,
        IqPowerEdgeRefTriggerLevel = 1150056,
        IqPowerEdgeRefTriggerSlope = 1150057,
        RefTriggerMinimumQuietTime = 1150058,
        IqCarrierFrequency = 1150059,
        RefTriggerDelay = 1150060,
        TemperatureReadInterval = 1150061,
        DownconverterGain = 1150065,
        DownconverterLoopBandwidth = 1150067,
        LoFrequency = 1150068,
        LoInjectionSide = 1150069,
        DigitizerVerticalRange = 1150070,
        EnableFractionalResampling = 1150071,
        ExportedRefClockOutputTerminal = 1150072,
        IfAttenuation = 1150074,
        IfFilter = 1150075,
        RfAttenuationIndex = 1150076,
        RfAttenuationTable = 1150077,
        If1AttenValue = 1150078,
        If2AttenValue = 1150079,
        DigitizerDitherEnabled = 1150080,
        MechanicalAttenuatorEnabled = 1150081,
        DownconverterCenterFrequency = 1150082,
        CalRfPathSelection = 1150083,
        MemorySize = 1150085,
        IfOutputFrequency = 1150086,
        FrequencySettlingUnits = 1150087,
        FrequencySettling = 1150088,
        LoTemperature = 1150089,
        DigitizerTemperature = 1150090,
        ModuleRevision = 1150091,
        ActiveConfigurationList = 1150092,
        ActiveConfigurationListStep = 1150093,
        ExternalGain = 1150094,
        TimerEventInterval = 1150096,
        P2pEnabled = 1150097,
        P2pFifoEndpointCount = 1150098,
        P2pSamplesTransferred = 1150099,
        P2pSamplesAvailableInEndpoint = 1150100,
        P2pMostSamplesAvailableInEndpoint = 1150101,
        P2pEndpointSize = 1150102,
        P2pEndpointOverflow = 1150103,
        DataTransferMaximumBandwidth = 1150104,
        DataTransferBlockSize = 1150105,
        PhaseOffset = 1150106,
        P2pOnboardMemoryEnabled = 1150107,
        IfOutputPowerLevelOffset = 1150131,
    }


    /// <summary>
    /// With the default sequential layout, the three UInt16 fields sit at offsets 0, 2 and 4. Two
    /// padding bytes then align windowSize at offset 8, and FFTSize follows at 12, for 16 bytes in
    /// all. Reordering the fields changes these offsets.
    /// </summary>
    public struct SmtSpectrumInfoMirror
    {
        public UInt16 spectrumType;
        public UInt16 linearDB;
        public UInt16 window;
        public int windowSize;
        public int FFTSize;
    }


    /// <summary>
    /// Four doubles lie back to back, for 32 bytes. The two reserved fields make up the last 16
    /// bytes, so dropping them would halve the size and change the layout.
    /// </summary>
    public struct niRFSA_coefficientInfoMirror
    {
        public double offset;
        public double gain;
        public double reserved1;
        public double reserved2;
    }

    /// <summary>
    /// numberOfSpectralLines is an int placed between doubles, so sequential layout pads after it
    /// from offset 20 to 24. The five reserved doubles then fill offsets 24 to 64, giving a 64-byte
    /// struct.
    /// </summary>
    public struct niRFSA_spectrumInfoMirror
    {
        public double initialFrequency;
        public double frequencyIncrement;
        public int numberOfSpectralLines;
        public double reserved1;
        public double reserved2;
        public double reserved3;
        public double reserved4;
        public double reserved5;
    }

    // Alternate version of niComplexNumber structure, with field names that match .NET interop definitions.
    public struct niComplexNumberMirror
    {
        public double Real;
        public double Imaginary;
    }

    // Alternate version of niComplexI16 structure, with field names that match .NET interop definitions.
    public struct niComplexI16Mirror
    {
        /// <summary>
        /// Each part is a signed 16-bit value in the range -32768 to 32767, so the whole pair packs
        /// into 4 bytes with no padding.
        /// </summary>
        public Int16 Real;
        public Int16 Imaginary;
    }

    /// <summary>
    /// Every field is 8 bytes wide, with actualSamples at offset 24, so no padding arises and the
    /// struct takes 64 bytes.
    /// </summary>
    public struct niRFSA_wfmInfoMirror
    {
        public double absoluteInitialX;
        public double relativeInitialX;
        public double xIncrement;
        /// <summary>
        /// Being an Int64, a sample count above int.MaxValue (2147483647) still fits without
        /// overflow.
        /// </summary>
        public Int64 actualSamples;
        public double offset;
        public double gain;
        public double reserved1;
        public double reserved2;
    }
}
