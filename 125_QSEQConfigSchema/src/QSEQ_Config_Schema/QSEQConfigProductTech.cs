namespace QSEQ_Config_Schema {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class QSEQConfigProductTech {

        private QSEQConfigProductTechBand[] bandField;

        [System.Xml.Serialization.XmlElementAttribute("Band")]
        public QSEQConfigProductTechBand[] Band {
            get { return this.bandField; }
            set { this.bandField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool enabled { get; set; }

        public void SetBands()
        {
            for (int i = 0; i < this.Band.Length; i++)
            {
                this.Band[i].TechType = this.name;
            }
        }

        public void AddBandToList(string TechInsert, string BandInsert)
        {
            QSEQConfigProductTechBand TechBandAddition = new QSEQConfigProductTechBand();
            TechBandAddition.number = BandInsert;
            TechBandAddition.TechType = TechInsert;
            TechBandAddition.enabled = true;
            TechBandAddition.RX0 = true;
            TechBandAddition.RX1 = true;
            TechBandAddition.TX0 = true;
            TechBandAddition.PowerClass = "0";
            TechBandAddition.label = TechInsert + (TechInsert == "LTE" ? "_FDD_default" : "_default");
            if (TechInsert == "LTE")
            {
                TechBandAddition.HORXDSpecified = true;
                TechBandAddition.LTECATM1Specified = true;
            }

            System.Array.Resize(ref this.bandField, (this.Band == null ? 0 : this.Band.Length) + 1);
            this.Band[this.Band.Length - 1] = TechBandAddition;
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class QSEQConfigProductTechBand {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string number { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool enabled { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RX0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RX1 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TX0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PowerClass { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HORXD { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HORXDSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool LTECATM1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LTECATM1Specified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TechType { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class QSEQConfigProductAggregationBandsBand {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string number { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dlbwClass { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ulbwClass { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ulActive { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int dlMaxAnt { get; set; }
    }
}
