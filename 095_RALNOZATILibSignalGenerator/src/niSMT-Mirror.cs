/*
 * Declares mirror types for a driver's property codes and data records, plus MirrorCopy, which
 * moves data between these mirrors and the driver's own types by reflection. The enum pins each
 * property name to a fixed integer code. The structs hold only public fields. MirrorCopy pairs
 * fields by name alone, so a field's name, not its position or order, decides where its value
 * lands.
 */
using System;
using System.Reflection;

namespace RALNOZA.TILib.SignalGenerator
{
    /// <summary>
    /// Each member's integer value is its code, so changing a number changes what is identified.
    /// The codes have gaps, so a member added without a value would take the previous value plus
    /// one.
    /// </summary>
    public enum niRFSAPropertiesMirror : int
    {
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
        /// <summary>
        /// P2P Streaming Enabled
        /// </summary>
        P2pEnabled = 1150097,
        /// <summary>
        /// P2P Streaming End Point Number
        /// </summary>
        P2pFifoEndpointCount = 1150098,
        /// <summary>
        /// P2P Streaming Sample Count
        /// </summary>
        P2pSamplesTransferred = 1150099,
        /// <summary>
        /// P2P Streaming Amount of Samples Available
        /// </summary>
        P2pSamplesAvailableInEndpoint = 1150100,
        /// <summary>
        /// P2P Streaming FIFO Most Samples Available
        /// </summary>
        P2pMostSamplesAvailableInEndpoint = 1150101,
        /// <summary>
        /// P2P Streaming End Point
        /// </summary>
        P2pEndpointSize = 1150102,
        /// <summary>
        /// P2P Streaming End Point Overflow
        /// </summary>
        P2pEndpointOverflow = 1150103,
        /// <summary>
        /// Data Transfer Mammum Bandwidth
        /// </summary>
        DataTransferMaximumBandwidth = 1150104,
        /// <summary>
        /// Data Transfer Block Size
        /// </summary>
        DataTransferBlockSize = 1150105,
        PhaseOffset = 1150106,
        P2pOnboardMemoryEnabled = 1150107,

        IfOutputPowerLevelOffset = 1150131
    };

    public struct niComplexNumberMirror
    {
        /// <summary>
        /// These two fields are matched by name during copying, so renaming Real or Imaginary stops
        /// MirrorCopy from moving that part.
        /// </summary>
        public double Real;
        public double Imaginary;
    };

    public struct niRFSA_coefficientInfoMirror
    {
        /// <summary>
        /// The reserved fields are copied like any other when the target type has public fields
        /// with the same names.
        /// </summary>
        public double offset;
        public double gain;
        public double reserved1;
        public double reserved2;
    }

    public struct niRFSA_wfmInfoMirror
    {
        public double absoluteInitialX;
        public double relativeInitialX;
        public double xIncrement;
        /// <summary>
        /// This is the only 64-bit integer field here. Each value is handed to FieldInfo.SetValue
        /// as read, with no conversion in this code, so it must be acceptable to the target's
        /// same-named field.
        /// </summary>
        public Int64 actualSamples;
        public double offset;
        public double gain;
        public double reserved1;
        public double reserved2;
    }

    public struct niRFSA_spectrumInfoMirror
    {
        public double initialFrequency;
        public double frequencyIncrement;
        /// <summary>
        /// This is the one int among the doubles. Its name must match the target field for the
        /// count to be copied.
        /// </summary>
        public int numberOfSpectralLines;
        public double reserved1;
        public double reserved2;
        public double reserved3;
        public double reserved4;
        public double reserved5;
    }

    public struct niComplexI16Mirror
    {
        /// <summary>
        /// Two 16-bit parts, copied by name like the other mirrors.
        /// </summary>
        public Int16 Real;
        public Int16 Imaginary;
    }

    public struct SmtSpectrumInfoMirror
    {
        /// <summary>
        /// Fields are looked up case-sensitively, so FFTSize and the other names must match the
        /// target type's field names exactly, including case.
        /// </summary>
        public UInt16 spectrumType;
        public UInt16 linearDB;
        public UInt16 window;
        public Int32 windowSize;
        public Int32 FFTSize;
    }

    /// <summary>
    /// Copies between the mirror structs and the driver's own types, which are loaded at run
    /// time, public field by public field, matched by name; a field the other type lacks is
    /// skipped.
    /// </summary>
    internal static class MirrorCopy
    {
        /// <summary>
        /// A new array of the driver's element type that holds the source elements.
        /// </summary>
        public static Array ToDriverArray(Type elementType, Array source)
        {
            // A null source returns null rather than an empty array.
            if (source == null)
                return null;
            // The new array starts with default elements, so for a value-type element type each
            // slot already holds a zeroed struct for CopyFields to fill.
            Array target = Array.CreateInstance(elementType, source.Length);
            CopyFields(source, target);
            return target;
        }

        /// <summary>
        /// Copies each element of the source into the same slot of the target.
        /// </summary>
        public static void CopyFields(Array source, Array target)
        {
            Type targetElement = target.GetType().GetElementType();
            // Only the overlapping slots are touched. Example: 3 source and 5 target elements fill
            // slots 0 to 2 and leave slots 3 and 4 as they were.
            for (int i = 0; i < target.Length && i < source.Length; i++)
            {
                object src = source.GetValue(i);
                // For struct element types, GetValue returns a boxed copy and the fields are set
                // on that box. A null slot can occur only with reference element types, and it
                // gets a new instance from the parameterless constructor.
                object item = target.GetValue(i) ?? Activator.CreateInstance(targetElement);
                // Fields are read from each source element's run-time type, so source elements
                // must not be null.
                foreach (FieldInfo field in src.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    FieldInfo targetField = targetElement.GetField(field.Name, BindingFlags.Public | BindingFlags.Instance);
                    // A source field with no public instance field of the same name on the target
                    // is skipped. Target fields with no source counterpart keep their current
                    // value.
                    if (targetField != null)
                        targetField.SetValue(item, field.GetValue(src));
                }
                // Writing the item back is what puts a filled boxed struct into the array;
                // changing the box alone does not reach the array slot.
                target.SetValue(item, i);
            }
        }
    }
}
