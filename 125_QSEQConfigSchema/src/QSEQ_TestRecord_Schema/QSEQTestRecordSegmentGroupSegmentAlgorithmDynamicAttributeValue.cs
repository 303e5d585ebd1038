namespace QSEQ_TestRecord_Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue {
        private DynamicSource sourceField;
        private bool sourceFieldSpecified;
        private string attributeNameField;
        private TestMode whenTestModeField;
        private bool whenTestModeFieldSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DynamicSource source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sourceSpecified {
            get {
                return this.sourceFieldSpecified;
            }
            set {
                this.sourceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeName {
            get {
                return this.attributeNameField;
            }
            set {
                this.attributeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TestMode whenTestMode {
            get {
                return this.whenTestModeField;
            }
            set {
                this.whenTestModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool whenTestModeSpecified {
            get {
                return this.whenTestModeFieldSpecified;
            }
            set {
                this.whenTestModeFieldSpecified = value;
            }
        }
    }
}
