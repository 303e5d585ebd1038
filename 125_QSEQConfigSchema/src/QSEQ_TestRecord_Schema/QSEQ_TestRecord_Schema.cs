/*
 * Defines data classes that XmlSerializer maps onto a test-record XML document: one for a
 * technology entry of a test plan, and two that hold abstract handover and measurement settings.
 * Each public property only reads or writes its private backing field. A property with no XML
 * attribute maps to a child element of the same name, one marked XmlAttribute maps to an
 * attribute, and array properties map to repeated or wrapped child elements. The technology class
 * also overrides Equals, so an entry named NRFR1 compares equal to the boxed TechName value LTE,
 * and every other comparison is left to the base class.
 */
namespace QSEQ_TestRecord_Schema {
    /// <remarks/>
    [global::System.Serializable()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class QSEQTestRecordTestPlanTech {
        
        /// <summary>
        /// Backs the AbstractConfig child element of the technology entry. When it is null the
        /// serializer writes no element for it. When the element is absent on read, the field stays
        /// null, so readers must check for null before use.
        /// </summary>
        private AbstractConfig abstractConfigField;
        
        /// <summary>
        /// XmlElement on the Sequence property maps this to repeated Sequence elements placed
        /// directly inside the technology element, with no wrapper element. Three Sequence children
        /// read back as an array of length 3. A null array writes none, and an entry with no
        /// Sequence children leaves the field null rather than empty.
        /// </summary>
        private QSEQTestRecordTestPlanTechSequence[] sequenceField;
        
        /// <summary>
        /// Backs the name attribute, written as the XML name of the TechName member it holds; an
        /// element without the attribute leaves the enum's default value. Equals reads this field
        /// to decide the NRFR1 and LTE special case, so whatever sets it also changes how the entry
        /// compares.
        /// </summary>
        private TechName nameField;
        
        /// <summary>
        /// The enabled attribute has no Specified companion, so the serializer always writes it as
        /// true or false, and an element that lacks it deserializes as false.
        /// </summary>
        private bool enabledField;
        
        /// <summary>
        /// Backs the dlCarriers attribute. The serializer writes it only when
        /// dlCarriersFieldSpecified is true. Setting dlCarriers to 3 without also setting
        /// dlCarriersSpecified therefore writes no attribute at all.
        /// </summary>
        private int dlCarriersField;
        
        /// <summary>
        /// Follows the serializer's Specified convention for dlCarriers: reading an element that
        /// carries the attribute sets this to true, and code that wants the attribute written must
        /// set it to true itself. XmlIgnore on its property keeps the flag out of the XML.
        /// </summary>
        private bool dlCarriersFieldSpecified;
        
        /// <summary>
        /// Backs the ulCarriers attribute and works like dlCarriers. It is written only when
        /// ulCarriersFieldSpecified is true, and its value is 0 whenever the attribute was absent
        /// on read.
        /// </summary>
        private int ulCarriersField;
        
        /// <summary>
        /// Specified flag for ulCarriers. It is independent of the dlCarriers flag, so either
        /// attribute can be present without the other.
        /// </summary>
        private bool ulCarriersFieldSpecified;
        
        /// <summary>
        /// The defaultSequenceStart and defaultSequenceStop values are plain string attributes with
        /// no Specified flag. A null value writes no attribute, and reading an element without them
        /// leaves them null.
        /// </summary>
        private string defaultSequenceStartField;
        
        private string defaultSequenceStopField;
        
        /// <remarks/>
        public AbstractConfig AbstractConfig {
            get {
                return this.abstractConfigField;
            }
            set {
                this.abstractConfigField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Sequence")]
        public QSEQTestRecordTestPlanTechSequence[] Sequence {
            get {
                return this.sequenceField;
            }
            set {
                // Stores the caller's array reference, not a copy. Later edits to that array
                // therefore show up in this object and in the next serialization.
                this.sequenceField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public TechName name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public int dlCarriers {
            get {
                return this.dlCarriersField;
            }
            set {
                this.dlCarriersField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dlCarriersSpecified {
            get {
                return this.dlCarriersFieldSpecified;
            }
            set {
                this.dlCarriersFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public int ulCarriers {
            get {
                return this.ulCarriersField;
            }
            set {
                this.ulCarriersField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ulCarriersSpecified {
            get {
                return this.ulCarriersFieldSpecified;
            }
            set {
                this.ulCarriersFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string defaultSequenceStart {
            get {
                return this.defaultSequenceStartField;
            }
            set {
                this.defaultSequenceStartField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string defaultSequenceStop {
            get {
                return this.defaultSequenceStopField;
            }
            set {
                this.defaultSequenceStopField = value;
            }
        }

        // Hack to allow NR and LTE insertion in the same field
        public override bool Equals(object obj)
        {
            // The special case applies only to an argument whose runtime type is exactly TechName,
            // which means an enum value passed as object. The null check comes first so GetType is
            // never called on null. Any other argument type skips to the base comparison.
            if (obj != null && (obj.GetType().Equals(typeof(TechName))))
            {
                // The cast is an unbox, which is valid because the type check above passed. The
                // match runs one way only. With name NRFR1 and argument LTE the result is true,
                // but name LTE with argument NRFR1 does not take this branch, and neither does
                // name NRFR1 with argument NRFR1.
                if (this.name == TechName.NRFR1 && (TechName)obj == TechName.LTE)
                    return (true);
            }

            // Every case not matched above, including a QSEQTestRecordTestPlanTech argument, is
            // decided by the base class's Equals.
            return (base.Equals(obj));
        }

        /// <summary>
        /// Returns the base class's hash unchanged. The TechName special case in Equals has no
        /// effect on it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    
    /// <remarks/>
    [global::System.Serializable()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class AbstractConfigHandoverAbstract {
        
        /// <summary>
        /// The single DlChannel, ChBandwidth and SubCarrierSpacing elements use different classes
        /// from the per-carrier arrays below, whose item types end in 1. The single form and the
        /// per-carrier form are therefore set and read as separate elements.
        /// </summary>
        private AbstractConfigHandoverAbstractDlChannel dlChannelField;
        
        private AbstractConfigHandoverAbstractChBandwidth chBandwidthField;
        
        private AbstractConfigHandoverAbstractSubCarrierSpacing subCarrierSpacingField;
        
        /// <summary>
        /// XmlArrayItem maps this to a CarrierDlChannels wrapper element whose children are each
        /// named DlChannel. Because IsNullable is false, a null entry in the array is not written
        /// as a nil element.
        /// </summary>
        private AbstractConfigHandoverAbstractDlChannel1[] carrierDlChannelsField;
        
        /// <summary>
        /// Uses the same wrapper pattern, with ChBandwidth items inside a CarrierChBandwidths
        /// element. Nothing in this class ties its length to CarrierDlChannels, so one entry per
        /// carrier in each list depends on the XML content.
        /// </summary>
        private AbstractConfigHandoverAbstractChBandwidth1[] carrierChBandwidthsField;
        
        /// <summary>
        /// Wrapper element CarrierSubCarrierSpacings holding SubCarrierSpacing items. Its length is
        /// set independently, like the other two per-carrier lists.
        /// </summary>
        private AbstractConfigHandoverAbstractSubCarrierSpacing1[] carrierSubCarrierSpacingsField;
        
        /// <summary>
        /// Written as a single attribute holding a space-separated list. For example,
        /// useMeasureAbstractIndex="0 2" reads back as the two decimals 0 and 2. A null array
        /// writes no attribute.
        /// </summary>
        private decimal[] useMeasureAbstractIndexField;
        
        /// <remarks/>
        public AbstractConfigHandoverAbstractDlChannel DlChannel {
            get {
                return this.dlChannelField;
            }
            set {
                this.dlChannelField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigHandoverAbstractChBandwidth ChBandwidth {
            get {
                return this.chBandwidthField;
            }
            set {
                this.chBandwidthField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigHandoverAbstractSubCarrierSpacing SubCarrierSpacing {
            get {
                return this.subCarrierSpacingField;
            }
            set {
                this.subCarrierSpacingField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("DlChannel", IsNullable=false)]
        public AbstractConfigHandoverAbstractDlChannel1[] CarrierDlChannels {
            get {
                return this.carrierDlChannelsField;
            }
            set {
                this.carrierDlChannelsField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("ChBandwidth", IsNullable=false)]
        public AbstractConfigHandoverAbstractChBandwidth1[] CarrierChBandwidths {
            get {
                return this.carrierChBandwidthsField;
            }
            set {
                this.carrierChBandwidthsField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("SubCarrierSpacing", IsNullable=false)]
        public AbstractConfigHandoverAbstractSubCarrierSpacing1[] CarrierSubCarrierSpacings {
            get {
                return this.carrierSubCarrierSpacingsField;
            }
            set {
                this.carrierSubCarrierSpacingsField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal[] useMeasureAbstractIndex {
            get {
                // Returns the stored array itself, so changing an element through the result
                // changes this object's value.
                return this.useMeasureAbstractIndexField;
            }
            set {
                this.useMeasureAbstractIndexField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.Serializable()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class AbstractConfigMeasureAbstract {
        
        /// <summary>
        /// Each property of this class maps to a child element named after it. The serializer
        /// writes those elements in declaration order, so moving a property moves its element in
        /// the output XML. A property left null writes no element.
        /// </summary>
        private AbstractConfigMeasureAbstractUlPowerLevel ulPowerLevelField;
        
        private AbstractConfigMeasureAbstractModulation modulationField;
        
        private AbstractConfigMeasureAbstractRmcType rmcTypeField;
        
        /// <summary>
        /// The single-valued uplink resource-block settings, UlStartRB, UlNumRB and UlRBAllocation,
        /// are separate from the per-carrier arrays at the end of the class. Those arrays use their
        /// own item classes, whose names end in 1.
        /// </summary>
        private AbstractConfigMeasureAbstractUlStartRB ulStartRBField;
        
        private AbstractConfigMeasureAbstractUlNumRB ulNumRBField;
        
        private AbstractConfigMeasureAbstractUlRBAllocation ulRBAllocationField;
        
        private AbstractConfigMeasureAbstractOfdmType ofdmTypeField;
        
        /// <summary>
        /// NetSigValue, Pcl, UlPowerDelta and DlPowerLevel each map to their own child element.
        /// Their content types are separate classes, so the values they carry are defined there and
        /// not here.
        /// </summary>
        private AbstractConfigMeasureAbstractNetSigValue netSigValueField;
        
        private AbstractConfigMeasureAbstractPcl pclField;
        
        private AbstractConfigMeasureAbstractUlPowerDelta ulPowerDeltaField;
        
        private AbstractConfigMeasureAbstractDlPowerLevel dlPowerLevelField;
        
        private AbstractConfigMeasureAbstractDlBerSensLevel dlBerSensLevelField;
        
        private AbstractConfigMeasureAbstractRxLevelDelta rxLevelDeltaField;
        
        /// <summary>
        /// The limit elements from EstSenUpperLimit through SemOOBUpperLimit each have their own
        /// class. Each is written only when set, so a consumer can tell an unset limit by a null
        /// property.
        /// </summary>
        private AbstractConfigMeasureAbstractEstSenUpperLimit estSenUpperLimitField;
        
        private AbstractConfigMeasureAbstractEvmUpperLimit evmUpperLimitField;
        
        private AbstractConfigMeasureAbstractEvmMaxUpperLimit evmMaxUpperLimitField;
        
        private AbstractConfigMeasureAbstractOrgOffUpperLimit orgOffUpperLimitField;
        
        private AbstractConfigMeasureAbstractIbeLeakPwrUpperLimit ibeLeakPwrUpperLimitField;
        
        private AbstractConfigMeasureAbstractFreErrDelta freErrDeltaField;
        
        private AbstractConfigMeasureAbstractRHOLowerLimit rHOLowerLimitField;
        
        /// <summary>
        /// The four spectral-flatness limits, R1, R2, R12 and R21, are independent elements.
        /// Setting one does not fill in any of the others.
        /// </summary>
        private AbstractConfigMeasureAbstractSpecFlatR1UpperLimit specFlatR1UpperLimitField;
        
        private AbstractConfigMeasureAbstractSpecFlatR2UpperLimit specFlatR2UpperLimitField;
        
        private AbstractConfigMeasureAbstractSpecFlatR12UpperLimit specFlatR12UpperLimitField;
        
        private AbstractConfigMeasureAbstractSpecFlatR21UpperLimit specFlatR21UpperLimitField;
        
        /// <summary>
        /// Six ACLR offset limits follow, Neg2, Neg1, Neg0, Pos0, Pos1 and Pos2. They are written
        /// in that order because of declaration order, and each is optional on its own.
        /// </summary>
        private AbstractConfigMeasureAbstractAclrOffsetNeg2Limit aclrOffsetNeg2LimitField;
        
        private AbstractConfigMeasureAbstractAclrOffsetNeg1Limit aclrOffsetNeg1LimitField;
        
        private AbstractConfigMeasureAbstractAclrOffsetNeg0Limit aclrOffsetNeg0LimitField;
        
        private AbstractConfigMeasureAbstractAclrOffsetPos0Limit aclrOffsetPos0LimitField;
        
        private AbstractConfigMeasureAbstractAclrOffsetPos1Limit aclrOffsetPos1LimitField;
        
        private AbstractConfigMeasureAbstractAclrOffsetPos2Limit aclrOffsetPos2LimitField;
        
        /// <summary>
        /// AclrLowerLimit is a separate element from the six per-offset ACLR limits above, and
        /// nothing in this class links its value to theirs.
        /// </summary>
        private AbstractConfigMeasureAbstractAclrLowerLimit aclrLowerLimitField;
        
        private AbstractConfigMeasureAbstractSemOOBUpperLimit semOOBUpperLimitField;
        
        /// <summary>
        /// The Measure elements that start here, MeasureUlPower through MeasureSensitivity, each
        /// map to a separate optional child element, and each is null when absent from the XML.
        /// </summary>
        private AbstractConfigMeasureAbstractMeasureUlPower measureUlPowerField;
        
        private AbstractConfigMeasureAbstractMeasureEvm measureEvmField;
        
        private AbstractConfigMeasureAbstractMeasureFreqErr measureFreqErrField;
        
        private AbstractConfigMeasureAbstractMeasureMod measureModField;
        
        private AbstractConfigMeasureAbstractMeasureSem measureSemField;
        
        private AbstractConfigMeasureAbstractMeasureObw measureObwField;
        
        private AbstractConfigMeasureAbstractMeasureAclr measureAclrField;
        
        private AbstractConfigMeasureAbstractMeasurePvt measurePvtField;
        
        private AbstractConfigMeasureAbstractMeasureSpectFlat measureSpectFlatField;
        
        private AbstractConfigMeasureAbstractMeasureOrigOffset measureOrigOffsetField;
        
        private AbstractConfigMeasureAbstractMeasureIbe measureIbeField;
        
        private AbstractConfigMeasureAbstractMeasureOrfs measureOrfsField;
        
        private AbstractConfigMeasureAbstractMeasurePcde measurePcdeField;
        
        private AbstractConfigMeasureAbstractMeasureRxLevel measureRxLevelField;
        
        private AbstractConfigMeasureAbstractMeasureSensitivity measureSensitivityField;
        
        /// <summary>
        /// XmlArrayItem maps this to a CarrierUlStartRBs wrapper whose children are named
        /// UlStartRB. A wrapper with two UlStartRB children reads back as an array of length 2, and
        /// null entries are not written as nil elements.
        /// </summary>
        private AbstractConfigMeasureAbstractUlStartRB1[] carrierUlStartRBsField;
        
        /// <summary>
        /// Wrapper CarrierUlNumRBs holding UlNumRB items. Its length is not tied to
        /// CarrierUlStartRBs, so pairing start and count per carrier depends on the XML supplying
        /// them in matching order.
        /// </summary>
        private AbstractConfigMeasureAbstractUlNumRB1[] carrierUlNumRBsField;
        
        /// <summary>
        /// Wrapper CarrierUlRBAllocations holding UlRBAllocation items, the last element this class
        /// writes because it is declared last.
        /// </summary>
        private AbstractConfigMeasureAbstractUlRBAllocation1[] carrierUlRBAllocationsField;
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractUlPowerLevel UlPowerLevel {
            get {
                return this.ulPowerLevelField;
            }
            set {
                this.ulPowerLevelField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractModulation Modulation {
            get {
                return this.modulationField;
            }
            set {
                this.modulationField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractRmcType RmcType {
            get {
                return this.rmcTypeField;
            }
            set {
                this.rmcTypeField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractUlStartRB UlStartRB {
            get {
                return this.ulStartRBField;
            }
            set {
                this.ulStartRBField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractUlNumRB UlNumRB {
            get {
                return this.ulNumRBField;
            }
            set {
                this.ulNumRBField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractUlRBAllocation UlRBAllocation {
            get {
                return this.ulRBAllocationField;
            }
            set {
                this.ulRBAllocationField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractOfdmType OfdmType {
            get {
                return this.ofdmTypeField;
            }
            set {
                this.ofdmTypeField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractNetSigValue NetSigValue {
            get {
                return this.netSigValueField;
            }
            set {
                this.netSigValueField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractPcl Pcl {
            get {
                return this.pclField;
            }
            set {
                this.pclField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractUlPowerDelta UlPowerDelta {
            get {
                return this.ulPowerDeltaField;
            }
            set {
                this.ulPowerDeltaField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractDlPowerLevel DlPowerLevel {
            get {
                return this.dlPowerLevelField;
            }
            set {
                this.dlPowerLevelField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractDlBerSensLevel DlBerSensLevel {
            get {
                return this.dlBerSensLevelField;
            }
            set {
                this.dlBerSensLevelField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractRxLevelDelta RxLevelDelta {
            get {
                return this.rxLevelDeltaField;
            }
            set {
                this.rxLevelDeltaField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractEstSenUpperLimit EstSenUpperLimit {
            get {
                return this.estSenUpperLimitField;
            }
            set {
                this.estSenUpperLimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractEvmUpperLimit EvmUpperLimit {
            get {
                return this.evmUpperLimitField;
            }
            set {
                this.evmUpperLimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractEvmMaxUpperLimit EvmMaxUpperLimit {
            get {
                return this.evmMaxUpperLimitField;
            }
            set {
                this.evmMaxUpperLimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractOrgOffUpperLimit OrgOffUpperLimit {
            get {
                return this.orgOffUpperLimitField;
            }
            set {
                this.orgOffUpperLimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractIbeLeakPwrUpperLimit IbeLeakPwrUpperLimit {
            get {
                return this.ibeLeakPwrUpperLimitField;
            }
            set {
                this.ibeLeakPwrUpperLimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractFreErrDelta FreErrDelta {
            get {
                return this.freErrDeltaField;
            }
            set {
                this.freErrDeltaField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractRHOLowerLimit RHOLowerLimit {
            get {
                return this.rHOLowerLimitField;
            }
            set {
                this.rHOLowerLimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractSpecFlatR1UpperLimit SpecFlatR1UpperLimit {
            get {
                return this.specFlatR1UpperLimitField;
            }
            set {
                this.specFlatR1UpperLimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractSpecFlatR2UpperLimit SpecFlatR2UpperLimit {
            get {
                return this.specFlatR2UpperLimitField;
            }
            set {
                this.specFlatR2UpperLimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractSpecFlatR12UpperLimit SpecFlatR12UpperLimit {
            get {
                return this.specFlatR12UpperLimitField;
            }
            set {
                this.specFlatR12UpperLimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractSpecFlatR21UpperLimit SpecFlatR21UpperLimit {
            get {
                return this.specFlatR21UpperLimitField;
            }
            set {
                this.specFlatR21UpperLimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractAclrOffsetNeg2Limit AclrOffsetNeg2Limit {
            get {
                return this.aclrOffsetNeg2LimitField;
            }
            set {
                this.aclrOffsetNeg2LimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractAclrOffsetNeg1Limit AclrOffsetNeg1Limit {
            get {
                return this.aclrOffsetNeg1LimitField;
            }
            set {
                this.aclrOffsetNeg1LimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractAclrOffsetNeg0Limit AclrOffsetNeg0Limit {
            get {
                return this.aclrOffsetNeg0LimitField;
            }
            set {
                this.aclrOffsetNeg0LimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractAclrOffsetPos0Limit AclrOffsetPos0Limit {
            get {
                return this.aclrOffsetPos0LimitField;
            }
            set {
                this.aclrOffsetPos0LimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractAclrOffsetPos1Limit AclrOffsetPos1Limit {
            get {
                return this.aclrOffsetPos1LimitField;
            }
            set {
                this.aclrOffsetPos1LimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractAclrOffsetPos2Limit AclrOffsetPos2Limit {
            get {
                return this.aclrOffsetPos2LimitField;
            }
            set {
                this.aclrOffsetPos2LimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractAclrLowerLimit AclrLowerLimit {
            get {
                return this.aclrLowerLimitField;
            }
            set {
                this.aclrLowerLimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractSemOOBUpperLimit SemOOBUpperLimit {
            get {
                return this.semOOBUpperLimitField;
            }
            set {
                this.semOOBUpperLimitField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureUlPower MeasureUlPower {
            get {
                return this.measureUlPowerField;
            }
            set {
                this.measureUlPowerField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureEvm MeasureEvm {
            get {
                return this.measureEvmField;
            }
            set {
                this.measureEvmField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureFreqErr MeasureFreqErr {
            get {
                return this.measureFreqErrField;
            }
            set {
                this.measureFreqErrField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureMod MeasureMod {
            get {
                return this.measureModField;
            }
            set {
                this.measureModField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureSem MeasureSem {
            get {
                return this.measureSemField;
            }
            set {
                this.measureSemField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureObw MeasureObw {
            get {
                return this.measureObwField;
            }
            set {
                this.measureObwField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureAclr MeasureAclr {
            get {
                return this.measureAclrField;
            }
            set {
                this.measureAclrField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasurePvt MeasurePvt {
            get {
                return this.measurePvtField;
            }
            set {
                this.measurePvtField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureSpectFlat MeasureSpectFlat {
            get {
                return this.measureSpectFlatField;
            }
            set {
                this.measureSpectFlatField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureOrigOffset MeasureOrigOffset {
            get {
                return this.measureOrigOffsetField;
            }
            set {
                this.measureOrigOffsetField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureIbe MeasureIbe {
            get {
                return this.measureIbeField;
            }
            set {
                this.measureIbeField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureOrfs MeasureOrfs {
            get {
                return this.measureOrfsField;
            }
            set {
                this.measureOrfsField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasurePcde MeasurePcde {
            get {
                return this.measurePcdeField;
            }
            set {
                this.measurePcdeField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureRxLevel MeasureRxLevel {
            get {
                return this.measureRxLevelField;
            }
            set {
                this.measureRxLevelField = value;
            }
        }
        
        /// <remarks/>
        public AbstractConfigMeasureAbstractMeasureSensitivity MeasureSensitivity {
            get {
                return this.measureSensitivityField;
            }
            set {
                this.measureSensitivityField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("UlStartRB", IsNullable=false)]
        public AbstractConfigMeasureAbstractUlStartRB1[] CarrierUlStartRBs {
            get {
                // Returns the stored array reference, so callers that change its items change this
                // object directly.
                return this.carrierUlStartRBsField;
            }
            set {
                this.carrierUlStartRBsField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("UlNumRB", IsNullable=false)]
        public AbstractConfigMeasureAbstractUlNumRB1[] CarrierUlNumRBs {
            get {
                return this.carrierUlNumRBsField;
            }
            set {
                this.carrierUlNumRBsField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("UlRBAllocation", IsNullable=false)]
        public AbstractConfigMeasureAbstractUlRBAllocation1[] CarrierUlRBAllocations {
            get {
                return this.carrierUlRBAllocationsField;
            }
            set {
                // Replaces the whole array reference. Setting null removes the
                // CarrierUlRBAllocations wrapper from the written XML.
                this.carrierUlRBAllocationsField = value;
            }
        }
    }
}
