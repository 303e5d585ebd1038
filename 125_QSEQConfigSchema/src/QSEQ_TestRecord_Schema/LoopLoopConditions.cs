namespace QSEQ_TestRecord_Schema {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class LoopLoopConditions {
        
        private LoopLoopConditionsReplaceSegmentGroupID replaceSegmentGroupIDField;
        
        private LoopLoopConditionsSegmentGroupIDLoopValues segmentGroupIDLoopValuesField;
        
        private LoopLoopConditionsApplyToSegmentGroupID applyToSegmentGroupIDField;
        
        private LoopLoopConditionsAttributeName attributeNameField;
        
        private LoopLoopConditionsAttributeLoopValues attributeLoopValuesField;
        
        private LoopLoopConditionsNestedLoopValues nestedLoopValuesField;
        
        private LoopLoopConditionsEnabled enabledField;
        
        public LoopLoopConditionsReplaceSegmentGroupID ReplaceSegmentGroupID {
            get {
                return this.replaceSegmentGroupIDField;
            }
            set {
                this.replaceSegmentGroupIDField = value;
            }
        }
        
        public LoopLoopConditionsSegmentGroupIDLoopValues SegmentGroupIDLoopValues {
            get {
                return this.segmentGroupIDLoopValuesField;
            }
            set {
                this.segmentGroupIDLoopValuesField = value;
            }
        }
        
        public LoopLoopConditionsApplyToSegmentGroupID ApplyToSegmentGroupID {
            get {
                return this.applyToSegmentGroupIDField;
            }
            set {
                this.applyToSegmentGroupIDField = value;
            }
        }
        
        public LoopLoopConditionsAttributeName AttributeName {
            get {
                return this.attributeNameField;
            }
            set {
                this.attributeNameField = value;
            }
        }
        
        public LoopLoopConditionsAttributeLoopValues AttributeLoopValues {
            get {
                return this.attributeLoopValuesField;
            }
            set {
                this.attributeLoopValuesField = value;
            }
        }
        
        public LoopLoopConditionsNestedLoopValues NestedLoopValues {
            get {
                return this.nestedLoopValuesField;
            }
            set {
                this.nestedLoopValuesField = value;
            }
        }
        
        public LoopLoopConditionsEnabled enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
    }
}
