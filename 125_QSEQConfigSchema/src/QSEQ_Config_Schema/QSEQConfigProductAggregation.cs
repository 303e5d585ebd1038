namespace QSEQ_Config_Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class QSEQConfigProductAggregation {
        
        private QSEQConfigProductAggregationBands[] bandsField;
        
        private int dL_CarriersField;
        
        private bool dL_CarriersFieldSpecified;
        
        private int uL_CarriersField;
        
        private bool uL_CarriersFieldSpecified;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Bands")]
        public QSEQConfigProductAggregationBands[] Bands {
            get {
                return this.bandsField;
            }
            set {
                this.bandsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DL_Carriers {
            get {
                return this.dL_CarriersField;
            }
            set {
                this.dL_CarriersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DL_CarriersSpecified {
            get {
                return this.dL_CarriersFieldSpecified;
            }
            set {
                this.dL_CarriersFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int UL_Carriers {
            get {
                return this.uL_CarriersField;
            }
            set {
                this.uL_CarriersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UL_CarriersSpecified {
            get {
                return this.uL_CarriersFieldSpecified;
            }
            set {
                this.uL_CarriersFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }

        public void SetTech(string tech)
        {
            for (int i = 0; i < this.Bands.Length; i++)
            {
                this.Bands[i].Tech = tech;
            }

        }
    }
}
