namespace QSEQ_TestRecord_Schema {
    using System;
    using System.Xml.Serialization;

    [Serializable, XmlType(AnonymousType=true)]
    [XmlRoot(Namespace="", IsNullable=false)]
    public partial class QSEQTestRecord {
        [XmlArrayItem("TestPlan", IsNullable=false)] public QSEQTestRecordTestPlan[] TestPlans { get; set; }
        [XmlArrayItem("SectionGroup", IsNullable=false)] public QSEQTestRecordSectionGroup[] SectionGroups { get; set; }
        [XmlArrayItem("SegmentGroup", IsNullable=false)] public QSEQTestRecordSegmentGroup[] SegmentGroups { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class QSEQTestRecordTestPlan {
        [XmlElement("Tech")] public QSEQTestRecordTestPlanTech[] Tech { get; set; }
        [XmlAttribute()] public string ID { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class QSEQTestRecordTestPlanTechSequence {
        [XmlElement("Band")] public QSEQTestRecordTestPlanTechSequenceBand[] Band { get; set; }
        [XmlAttribute()] public TestMode testMode { get; set; }
        [XmlAttribute()] public bool enabled { get; set; }
        [XmlAttribute()] public TxSelfTest txSelfTest { get; set; }
        [XmlIgnore] public bool txSelfTestSpecified { get; set; }
        [XmlAttribute()] public RxSelfTest rxSelfTest { get; set; }
        [XmlIgnore] public bool rxSelfTestSpecified { get; set; }
        [XmlAttribute()] public TriggerType triggerType { get; set; }
        [XmlIgnore] public bool triggerTypeSpecified { get; set; }
        [XmlAttribute()] public bool ignoreDefaultSequenceStart { get; set; }
        [XmlIgnore] public bool ignoreDefaultSequenceStartSpecified { get; set; }
        [XmlAttribute()] public bool ignoreDefaultSequenceStop { get; set; }
        [XmlIgnore] public bool ignoreDefaultSequenceStopSpecified { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class QSEQTestRecordTestPlanTechSequenceBand {
        [XmlElement("AbstractConfig")] public AbstractConfig AbstractConfig { get; set; }
        [XmlElement("SectionGroupID")] public QSEQTestRecordTestPlanTechSequenceBandSectionGroupID[] SectionGroupID { get; set; }
        [XmlAttribute()] public decimal[] number { get; set; }
        [XmlAttribute()] public bool enabled { get; set; }
        [XmlAttribute()] public SubBand[] subBand { get; set; }
        [XmlAttribute()] public DLBWClass[] dlBWClass { get; set; }
        [XmlAttribute()] public ULBWClass[] ulBWClass { get; set; }
        [XmlAttribute()] public RxChains[] rxChains { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class QSEQTestRecordTestPlanTechSequenceBandSectionGroupID {
        [XmlAttribute()] public bool enabled { get; set; }
        [XmlAttribute()] public TestMode whenTestMode { get; set; }
        [XmlIgnore] public bool whenTestModeSpecified { get; set; }
        [XmlText] public string Value { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class QSEQTestRecordSectionGroup {
        [XmlArrayItem("Section", IsNullable=false)] public SectionsSection[] Sections { get; set; }
        [XmlAttribute()] public string ID { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class SectionsSection {
        [XmlElement("SegmentGroupID")] public SectionsSectionSegmentGroupID[] SegmentGroupID { get; set; }
        [XmlElement("AbstractLoop")] public SectionsSectionAbstractLoop AbstractLoop { get; set; }
        [XmlAttribute()] public RepeatForEach repeatForEach { get; set; }
        [XmlIgnore] public bool repeatForEachSpecified { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class SectionsSectionSegmentGroupID {
        [XmlAttribute()] public bool enabled { get; set; }
        [XmlAttribute()] public TestMode whenTestMode { get; set; }
        [XmlIgnore] public bool whenTestModeSpecified { get; set; }
        [XmlText] public string Value { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class SectionsSectionAbstractLoop {
        [XmlElement("HandoverAbstractSection")] public SectionsSectionAbstractLoopHandoverAbstractSection HandoverAbstractSection { get; set; }
        [XmlElement("MeasureAbstractSection")] public SectionsSectionAbstractLoopMeasureAbstractSection MeasureAbstractSection { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class SectionsSectionAbstractLoopHandoverAbstractSection {
        [XmlArrayItem("Section", IsNullable=false)] public SectionsSection[] Sections { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class SectionsSectionAbstractLoopMeasureAbstractSection {
        [XmlArrayItem("Section", IsNullable=false)] public SectionsSection[] Sections { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class QSEQTestRecordSegmentGroup {
        [XmlArrayItem("Segment", IsNullable=false)] public QSEQTestRecordSegmentGroupSegment[] Segments { get; set; }
        [XmlElement("SequenceXmlFileName")] public QSEQTestRecordSegmentGroupSequenceXmlFileName SequenceXmlFileName { get; set; }
        [XmlAttribute()] public string ID { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class QSEQTestRecordSegmentGroupSequenceXmlFileName {
        [XmlText] public string Value { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class QSEQTestRecordSegmentGroupSegment {
        [XmlArrayItem("Algorithm", IsNullable=false)] public QSEQTestRecordSegmentGroupSegmentAlgorithm[] Algorithms { get; set; }
        [XmlAttribute()] public string name { get; set; }
        [XmlAttribute()] public bool enabled { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class QSEQTestRecordSegmentGroupSegmentAlgorithm {
        [XmlArrayItem("Attribute", IsNullable=false)] public QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute[] Attributes { get; set; }
        [XmlElement("DynamicAttributeValue")] public QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue[] DynamicAttributeValue { get; set; }
        [XmlAttribute()] public string name { get; set; }
        [XmlAttribute()] public RepeatForEach repeatForEach { get; set; }
        [XmlIgnore] public bool repeatForEachSpecified { get; set; }
        [XmlAttribute()] public bool enabled { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute {
        [XmlAttribute()] public string name { get; set; }
        [XmlAttribute()] public bool enabled { get; set; }
        [XmlText] public string Value { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfig {
        [XmlElement("HandoverAbstract")] public AbstractConfigHandoverAbstract HandoverAbstract { get; set; }
        [XmlElement("MeasureAbstract")] public AbstractConfigMeasureAbstract[] MeasureAbstract { get; set; }
        [XmlElement("LimitPerBand")] public AbstractConfigLimitPerBand LimitPerBand { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigLimitPerBand {
        [XmlElement("EstSenUpperLimit")] public AbstractConfigLimitPerBandEstSenUpperLimit EstSenUpperLimit { get; set; }
    }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigLimitPerBandEstSenUpperLimit {
        [XmlAttribute()] public decimal value { get; set; }
        [XmlIgnore] public bool valueSpecified { get; set; }
    }

    [Serializable]
    public enum TechName {
        GENERIC,
        GSM,
        WCDMA,
        _UMTS,
        [XmlEnum("1x")] _1x,
        LTE,
        LTE_5,
        EutraDL,
        UL,
        NR,
        NRFR1,
    }

    [Serializable]
    public enum TestMode {
        SIGNALING,
        NONSIGNALING,
    }

    [Serializable]
    public enum DynamicSource {
        Band,
    }

    [Serializable]
    public enum TriggerType {
        SOFTWARE,
        HARDWARE,
    }

    [Serializable]
    public enum TxSelfTest {
        OFF,
        ON,
    }

    [Serializable]
    public enum RxSelfTest {
        OFF,
        ON,
    }

    [Serializable]
    public enum RepeatForEach {
        Band,
        Sequence,
    }

    [Serializable]
    public enum Mod {
        BPSK,
        PI_2BPSK,
        QPSK,
        TWOCodeQPSK,
        QAM_16,
        QAM_64,
        Auto,
        MCS1,
        MCS2,
        MCS3,
        MCS4,
        MCS5,
        MCS6,
        MCS7,
        MCS8,
        MCS9,
    }

    [Serializable]
    public enum OFDM {
        A,
        CP,
        CYCLIC_PREFIX,
        EP,
    }

    [Serializable]
    public enum RmcType {
        FirstFullRBAlloc,
        Fixed_Reference_Channel_FRC,
        Measurement_Channel_A_1_1,
        Measurement_Channel_A_1_5,
        Measurement_Channel_A_2_3,
        Option1_1,
    }

    [Serializable]
    public enum RBAlloc {
        InnerClosestToCenter,
        Inner_Full,
        bot1RB,
        bot3RB,
        bot5RB,
        bot10RB,
        bot15RB,
        bot20RB,
        bot25RB,
        bot30RB,
        bot50RB,
        bot75RB,
        bot80RB,
        bot90RB,
        bot100RB,
    }

    [Serializable]
    public enum ChBW {
        [XmlEnum("5MHz")] _5MHz,
        [XmlEnum("10MHz")] _10MHz,
        [XmlEnum("20MHz")] _20MHz,
    }

    [Serializable]
    public enum SCS {
        [XmlEnum("15kHz")] _15kHz,
        [XmlEnum("30kHz")] _30kHz,
        [XmlEnum("60kHz")] _60kHz,
    }

    [Serializable]
    public enum SubBand {
        A,
        B,
    }

    [Serializable]
    public enum DLBWClass {
        A,
        B,
        C,
    }

    [Serializable]
    public enum ULBWClass {
        A,
        B,
        C,
        [XmlEnum("100000")] b100000,
    }

    [Serializable]
    public enum RxChains {
        [XmlEnum("2")] _2,
        [XmlEnum("4")] _4,
    }
}
