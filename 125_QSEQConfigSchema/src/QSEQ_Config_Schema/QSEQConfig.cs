namespace QSEQ_Config_Schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class QSEQConfig {
        
        private QSEQConfigProduct[] productsField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Product", IsNullable=false)]
        public QSEQConfigProduct[] Products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
            }
        }
        
        public void SetCAInfo()
        {
            for (int i = 0; i < this.Products[0].LTECarrierAggregation.Length; i++)
            {
                for (int j = 0; j < this.Products[0].LTECarrierAggregation[i].Bands.Length; j++)
                {
                    if (Products[0].LTECarrierAggregation[i].Bands[j].Band[0].dlMaxAnt == 2)
                        this.Products[0].LTECarrierAggregation[i].Bands[j].Rx = "Rx0-Rx1";
                    else if (Products[0].LTECarrierAggregation[i].Bands[j].Band[0].dlMaxAnt == 4)
                        this.Products[0].LTECarrierAggregation[i].Bands[j].Rx = "HORxD";
                    for (int k = 0; k < this.Products[0].LTECarrierAggregation[i].Bands[j].Band.Length; k++)
                    {
                        if (Products[0].LTECarrierAggregation[i].Bands[j].BandList == null)
                        {
                            this.Products[0].LTECarrierAggregation[i].Bands[j].BandList = this.Products[0].LTECarrierAggregation[i].Bands[j].Band[k].number;
                            this.Products[0].LTECarrierAggregation[i].Bands[j].CABandList = this.Products[0].LTECarrierAggregation[i].Bands[j].Band[k].number;
                        }
                        else
                        {
                            this.Products[0].LTECarrierAggregation[i].Bands[j].BandList = this.Products[0].LTECarrierAggregation[i].Bands[j].BandList + "," + this.Products[0].LTECarrierAggregation[i].Bands[j].Band[k].number;
                            this.Products[0].LTECarrierAggregation[i].Bands[j].CABandList = this.Products[0].LTECarrierAggregation[i].Bands[j].CABandList + "," + this.Products[0].LTECarrierAggregation[i].Bands[j].Band[k].number;
                        }
                        if (Products[0].LTECarrierAggregation[i].Bands[j].Band[k].dlbwClass == "C")
                        {
                            this.Products[0].LTECarrierAggregation[i].Bands[j].CABandList = this.Products[0].LTECarrierAggregation[i].Bands[j].CABandList + "," + this.Products[0].LTECarrierAggregation[i].Bands[j].Band[k].number;
                        }
                        if (Products[0].LTECarrierAggregation[i].Bands[j].dl_bw_class == null)
                        {
                            this.Products[0].LTECarrierAggregation[i].Bands[j].dl_bw_class = this.Products[0].LTECarrierAggregation[i].Bands[j].Band[k].dlbwClass;
                        }
                        else
                            this.Products[0].LTECarrierAggregation[i].Bands[j].dl_bw_class = this.Products[0].LTECarrierAggregation[i].Bands[j].dl_bw_class + "," + this.Products[0].LTECarrierAggregation[i].Bands[j].Band[k].dlbwClass;
                        if (Products[0].LTECarrierAggregation[i].Bands[j].Band[k].ulActive)
                        {
                            if (Products[0].LTECarrierAggregation[i].Bands[j].ul_bw_class == null)
                            {
                                this.Products[0].LTECarrierAggregation[i].Bands[j].ul_bw_class = this.Products[0].LTECarrierAggregation[i].Bands[j].Band[k].ulbwClass;
                            }
                            else
                                this.Products[0].LTECarrierAggregation[i].Bands[j].ul_bw_class = this.Products[0].LTECarrierAggregation[i].Bands[j].ul_bw_class + "," + this.Products[0].LTECarrierAggregation[i].Bands[j].Band[k].ulbwClass;
                        }
                        else
                        {
                            if (Products[0].LTECarrierAggregation[i].Bands[j].ul_bw_class == null)
                            {
                                this.Products[0].LTECarrierAggregation[i].Bands[j].ul_bw_class = "-";
                            }
                            else
                                this.Products[0].LTECarrierAggregation[i].Bands[j].ul_bw_class = this.Products[0].LTECarrierAggregation[i].Bands[j].ul_bw_class + ",-";
                        }

                    }

                }
            }

        }
    }
}
