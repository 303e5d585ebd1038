namespace QSEQ_TestRecord_Schema {
    using System;
    using System.Xml.Serialization;

    // Each measure, limit and handover setting holds its list of values in one attribute,
    // written with the values separated by spaces.
    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractUlPowerLevel { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractUlStartRB { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractUlNumRB { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractNetSigValue { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractPcl { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractUlPowerDelta { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractDlPowerLevel { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractDlBerSensLevel { [XmlAttribute] public decimal value { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractRxLevelDelta { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractEstSenUpperLimit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractEvmUpperLimit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractEvmMaxUpperLimit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractOrgOffUpperLimit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractIbeLeakPwrUpperLimit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractFreErrDelta { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractRHOLowerLimit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractSpecFlatR1UpperLimit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractSpecFlatR2UpperLimit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractSpecFlatR12UpperLimit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractSpecFlatR21UpperLimit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractAclrOffsetNeg2Limit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractAclrOffsetNeg1Limit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractAclrOffsetNeg0Limit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractAclrOffsetPos0Limit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractAclrOffsetPos1Limit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractAclrOffsetPos2Limit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractAclrLowerLimit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractSemOOBUpperLimit { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractUlStartRB1 { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractUlNumRB1 { [XmlAttribute] public decimal[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureUlPower { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureEvm { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureFreqErr { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureMod { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureSem { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureObw { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureAclr { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasurePvt { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureSpectFlat { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureOrigOffset { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureIbe { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureOrfs { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasurePcde { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureRxLevel { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractMeasureSensitivity { [XmlAttribute] public bool[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractModulation { [XmlAttribute] public Mod[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractOfdmType { [XmlAttribute] public OFDM[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractRmcType { [XmlAttribute] public RmcType[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractUlRBAllocation { [XmlAttribute] public RBAlloc[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstractUlRBAllocation1 { [XmlAttribute] public RBAlloc[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigHandoverAbstractDlChannel { [XmlAttribute] public string[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigHandoverAbstractChBandwidth { [XmlAttribute] public ChBW[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigHandoverAbstractSubCarrierSpacing { [XmlAttribute] public SCS[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigHandoverAbstractDlChannel1 { [XmlAttribute] public string[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigHandoverAbstractChBandwidth1 { [XmlAttribute] public ChBW[] values { get; set; } }

    [Serializable, XmlType(AnonymousType=true)]
    public partial class AbstractConfigHandoverAbstractSubCarrierSpacing1 { [XmlAttribute] public SCS[] values { get; set; } }
}
