namespace QSEQ_Config_Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class QSEQConfigProduct {
        
        private QSEQConfigProductAggregation[] lTECarrierAggregationField;
        
        private QSEQConfigProductTech[] singleCarrierField;
        
        private string nameField;
        
        private string descriptionField;

        [System.Xml.Serialization.XmlIgnore]
        private string ProductName;
        [System.Xml.Serialization.XmlArrayItemAttribute("Aggregation", IsNullable=false)]
        public QSEQConfigProductAggregation[] LTECarrierAggregation {
            get {
                return this.lTECarrierAggregationField;
            }
            set {
                this.lTECarrierAggregationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Tech", IsNullable=false)]
        public QSEQConfigProductTech[] SingleCarrier {
            get {
                return this.singleCarrierField;
            }
            set {
                this.singleCarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        public void SetProduct()
        {
            CurrentProduct = this.name;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string CurrentProduct
        {
            get
            {
                return this.ProductName;
            }
            set
            {
                ProductName = value;
            }
        }

        public void AddTechToList(string TechInsert, string BandInsert)
        {
            QSEQConfigProductTech SingleCarrierAddition = new QSEQ_Config_Schema.QSEQConfigProductTech();
            SingleCarrierAddition.name = TechInsert;
            SingleCarrierAddition.enabled = true;
            QSEQConfigProductTechBand TechBandAddition = new QSEQConfigProductTechBand();
            TechBandAddition.number = BandInsert;
            TechBandAddition.TechType = TechInsert;
            TechBandAddition.enabled = true;
            TechBandAddition.RX0 = true;
            TechBandAddition.RX1 = true;
            TechBandAddition.TX0 = true;
            TechBandAddition.label = TechBandAddition.PowerClass = "0";

            if (TechInsert == "LTE")
            {
                TechBandAddition.LTECATM1 = false;
                TechBandAddition.HORXD = false;
                TechBandAddition.label = TechInsert + "_FDD_default";
                TechBandAddition.HORXDSpecified = true;
                TechBandAddition.LTECATM1Specified = true;
            }
            else
            {
                TechBandAddition.label = TechInsert + "_default";
            }

            QSEQConfigProductTechBand[] BandObjectArray = new QSEQConfigProductTechBand[1];
            BandObjectArray[0] = TechBandAddition;

            SingleCarrierAddition.Band = BandObjectArray;
            SingleCarrierAddition.SetBands();

            System.Array.Resize(ref this.singleCarrierField, (this.SingleCarrier == null ? 0 : this.SingleCarrier.Length) + 1);
            this.SingleCarrier[this.SingleCarrier.Length - 1] = SingleCarrierAddition;
            this.SingleCarrier[this.SingleCarrier.Length - 1].enabled = true;
        }
    }
}
