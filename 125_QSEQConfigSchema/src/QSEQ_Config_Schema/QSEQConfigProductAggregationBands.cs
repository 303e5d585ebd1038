namespace QSEQ_Config_Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class QSEQConfigProductAggregationBands {
        
        private QSEQConfigProductAggregationBandsBand[] bandField;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private string labelField;

        [System.Xml.Serialization.XmlIgnore()]
        private string tech;
        [System.Xml.Serialization.XmlIgnore()]
        private string bands;
        [System.Xml.Serialization.XmlIgnore()]
        private string CAbands;
        [System.Xml.Serialization.XmlIgnore()]
        private string h_dl_bw_class;
        [System.Xml.Serialization.XmlIgnore()]
        private string h_ul_bw_class;
        [System.Xml.Serialization.XmlIgnore()]
        private string rxchains;

        [System.Xml.Serialization.XmlElementAttribute("Band")]
        public QSEQConfigProductAggregationBandsBand[] Band {
            get {
                return this.bandField;
            }
            set {
                this.bandField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Tech {
            get {
                return this.tech;
            }
            set {
                this.tech = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string BandList
        {
            get
            {
                return this.bands;
            }
            set
            {
                this.bands = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string CABandList
        {
            get
            {
                return this.CAbands;
            }
            set
            {
                this.CAbands = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string dl_bw_class
        {
            get
            {
                return this.h_dl_bw_class;
            }
            set
            {
                this.h_dl_bw_class = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string ul_bw_class
        {
            get
            {
                return this.h_ul_bw_class;
            }
            set
            {
                this.h_ul_bw_class = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Rx
        {
            get
            {
                return this.rxchains;
            }
            set
            {
                this.rxchains = value;
            }
        }
    }
}
