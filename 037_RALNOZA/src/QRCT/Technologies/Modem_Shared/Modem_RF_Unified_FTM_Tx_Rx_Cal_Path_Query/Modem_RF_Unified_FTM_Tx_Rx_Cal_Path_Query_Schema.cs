namespace RALNOZA.QRCT.Technologies.Modem_Shared.Modem_RF_Unified_FTM_Tx_Rx_Cal_Path_Query {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class unsignedShort {
        
        private string valueField;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class FTM_UNIFIED_TX_RX_CAL_PATH {
        
        private string errorstatusField;
        
        private string versionField;
        
        private string numberofbandsField;
        
        private FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_data band_dataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string errorstatus {
            get {
                return this.errorstatusField;
            }
            set {
                this.errorstatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string numberofbands {
            get {
                return this.numberofbandsField;
            }
            set {
                this.numberofbandsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("band_data", typeof(FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_data))]
        public FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_data band_data {
            get {
                return this.band_dataField;
            }
            set {
                this.band_dataField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_data {
        
        private gc_FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_data gc_band_dataField;
        
        [System.Xml.Serialization.XmlElementAttribute("gc_ftm_unified_tx_rx_cal_path_info_band_data", typeof(gc_FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_data))]
        public gc_FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_data band_data {
            get {
                return this.gc_band_dataField;
            }
            set {
                this.gc_band_dataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class gc_FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_data {
        
        private string num_of_pathsField;
        
        private FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataBand_subband band_subbandField;
        
        private FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataFreq_range freq_rangeField;
        
        private FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_path_data path_dataField;
        
        private string num_of_idc_typesField;
        
        private FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_idc_path_info idc_path_infoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string num_of_paths {
            get {
                return this.num_of_pathsField;
            }
            set {
                this.num_of_pathsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("band_subband", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataBand_subband band_subband {
            get {
                return this.band_subbandField;
            }
            set {
                this.band_subbandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("freq_range", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataFreq_range freq_range {
            get {
                return this.freq_rangeField;
            }
            set {
                this.freq_rangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("path_data", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_path_data path_data {
            get {
                return this.path_dataField;
            }
            set {
                this.path_dataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string num_of_idc_types {
            get {
                return this.num_of_idc_typesField;
            }
            set {
                this.num_of_idc_typesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("idc_path_info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_idc_path_info idc_path_info {
            get {
                return this.idc_path_infoField;
            }
            set {
                this.idc_path_infoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataBand_subband {
        
        private string bandField;
        
        private string sub_bandField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string band {
            get {
                return this.bandField;
            }
            set {
                this.bandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sub_band {
            get {
                return this.sub_bandField;
            }
            set {
                this.sub_bandField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataFreq_range {
        
        private string startFreqKHzField;
        
        private string stopFreqKHzField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string startFreqKHz {
            get {
                return this.startFreqKHzField;
            }
            set {
                this.startFreqKHzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string stopFreqKHz {
            get {
                return this.stopFreqKHzField;
            }
            set {
                this.stopFreqKHzField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_path_data {
        
        private FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataPath_dataGc_ftm_unified_tx_rx_cal_path_info_version_response[] ResponseField;
        
        [System.Xml.Serialization.XmlElementAttribute("gc_ftm_unified_tx_rx_cal_path_info_version_response", typeof(FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataPath_dataGc_ftm_unified_tx_rx_cal_path_info_version_response), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataPath_dataGc_ftm_unified_tx_rx_cal_path_info_version_response[] Response {
            get {
                return this.ResponseField;
            }
            set {
                this.ResponseField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataPath_dataGc_ftm_unified_tx_rx_cal_path_info_version_response {
        
        private FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataPath_dataGc_ftm_unified_tx_rx_cal_path_info_version_responseVersion0 Version0Field;
        
        [System.Xml.Serialization.XmlElementAttribute("version0", typeof(FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataPath_dataGc_ftm_unified_tx_rx_cal_path_info_version_responseVersion0), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataPath_dataGc_ftm_unified_tx_rx_cal_path_info_version_responseVersion0 Version0 {
            get {
                return this.Version0Field;
            }
            set {
                this.Version0Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataPath_dataGc_ftm_unified_tx_rx_cal_path_info_version_responseVersion0 {
        
        private string pathIDField;
        
        private string numberofassociatedRxPathsField;
        
        private string numberofassociatedTxPathsField;
        
        private string antenna_numberField;
        
        private string antenna_config_stateField;
        
        private string tx_rx_calactionField;
        
        private string path_typeField;
        
        private string signal_pathcapabilityField;
        
        private FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataPath_dataGc_ftm_unified_tx_rx_cal_path_info_version_responseVersion0Rfmpath rfmpathField;
        
        private unsignedShort[] associatedRxpathsField;
        
        private unsignedShort[] associatedTxpathsField;

        public string ASSOCIATED_RX_PATH
        {
            get
            {
                string strTemp="";
                try
                {
                    int count = System.Convert.ToInt32(this.numberofassociatedRxPathsField);
                    for (int i = 0; i < count; i++)
                    {
                        strTemp += this.associatedRxpathsField[i].Value;
                        strTemp += " ";
                    }

                }
                catch{
                    strTemp = "";
                }
                return strTemp;
            }
        }
        public string ASSOCIATED_TX_PATH
        {
            get
            {
                string strTemp = "";
                try
                {
                    int count = System.Convert.ToInt32(this.numberofassociatedTxPathsField);
                    for (int i = 0; i < count; i++)
                    {
                        strTemp += this.associatedTxpathsField[i].Value;
                        strTemp += " ";
                    }

                }
                catch
                {
                    strTemp = "";
                }
                return strTemp;
            }
        }
        public string CAL_ACTION 
        {
            get
            {
                string str = "";
                if (this.tx_rx_calaction=="0")
                    str="NC";
                if (this.tx_rx_calaction=="1")
                    str="FC";
                if (this.tx_rx_calaction=="2")
                    str="OC";
                return str;
            }
        }
        public string PATH_TYPE
        {
            get
            {
                string str = "";
                if (this.path_typeField == "0")
                    str = "Rx";
                if (this.path_typeField == "1")
                    str = "Tx";
                return str;
            }
        }
        public string CAPABILITY
        {
            get
            {
                string str = "";
                if (this.signal_pathcapabilityField == "1")
                    str = "Default";
                else if (this.signal_pathcapabilityField == "2")
                    str = "AP";
                else if (this.signal_pathcapabilityField == "4")
                    str = "MIMO";
                else
                    str = this.signal_pathcapabilityField;
                return str;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pathID {
            get {
                return this.pathIDField;
            }
            set {
                this.pathIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string numberofassociatedRxPaths {
            get {
                return this.numberofassociatedRxPathsField;
            }
            set {
                this.numberofassociatedRxPathsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string numberofassociatedTxPaths {
            get {
                return this.numberofassociatedTxPathsField;
            }
            set {
                this.numberofassociatedTxPathsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string antenna_number {
            get {
                return this.antenna_numberField;
            }
            set {
                this.antenna_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string antenna_config_state {
            get {
                return this.antenna_config_stateField;
            }
            set {
                this.antenna_config_stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tx_rx_calaction {
            get {
                return this.tx_rx_calactionField;
            }
            set {
                this.tx_rx_calactionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string path_type {
            get {
                return this.path_typeField;
            }
            set {
                this.path_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string signal_pathcapability {
            get {
                return this.signal_pathcapabilityField;
            }
            set {
                this.signal_pathcapabilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rfmpath", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataPath_dataGc_ftm_unified_tx_rx_cal_path_info_version_responseVersion0Rfmpath rfmpath {
            get {
                return this.rfmpathField;
            }
            set {
                this.rfmpathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("unsignedShort", typeof(unsignedShort))]
        public unsignedShort[] associatedRxpaths {
            get {
                return this.associatedRxpathsField;
            }
            set {
                this.associatedRxpathsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("unsignedShort", typeof(unsignedShort))]
        public unsignedShort[] associatedTxpaths {
            get {
                return this.associatedTxpathsField;
            }
            set {
                this.associatedTxpathsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataPath_dataGc_ftm_unified_tx_rx_cal_path_info_version_responseVersion0Rfmpath {
        
        private string rfmDeviceField;
        
        private string sigPathField;
        
        private string antennaSwitchPathField;
        
        private string beamIdField;
        
        private string pllIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string rfmDevice {
            get {
                return this.rfmDeviceField;
            }
            set {
                this.rfmDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sigPath {
            get {
                return this.sigPathField;
            }
            set {
                this.sigPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string antennaSwitchPath {
            get {
                return this.antennaSwitchPathField;
            }
            set {
                this.antennaSwitchPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string beamId {
            get {
                return this.beamIdField;
            }
            set {
                this.beamIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pllId {
            get {
                return this.pllIdField;
            }
            set {
                this.pllIdField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_idc_path_info {
        
        private FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_info[] IdcResponseField;
        
        [System.Xml.Serialization.XmlElementAttribute("gc_idc_cal_path_info", typeof(FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_info), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_info[] IdcResponse {
            get {
                return this.IdcResponseField;
            }
            set {
                this.IdcResponseField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_info {
        
        private string idc_typeField;
        
        private FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_infoIdc_cal_infoGc_idc_per_cal_info idc_cal_infoField;
        
        [System.Xml.Serialization.XmlElementAttribute("idc_cal_info", typeof(FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_infoIdc_cal_infoGc_idc_per_cal_info), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_infoIdc_cal_infoGc_idc_per_cal_info idc_cal_info {
            get {
                return this.idc_cal_infoField;
            }
            set {
                this.idc_cal_infoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string idc_type {
            get {
                return this.idc_typeField;
            }
            set {
                this.idc_typeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_infoIdc_cal_infoGc_idc_per_cal_info {
        
        private string no_of_entriesField;
        
        private FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_infoIdc_cal_infoGc_idc_per_cal_infoIdc_path_entry idc_path_entryField;
        
        [System.Xml.Serialization.XmlElementAttribute("idc_path_entry", typeof(FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_infoIdc_cal_infoGc_idc_per_cal_infoIdc_path_entry), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_infoIdc_cal_infoGc_idc_per_cal_infoIdc_path_entry idc_path_entry {
            get {
                return this.idc_path_entryField;
            }
            set {
                this.idc_path_entryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string no_of_entries {
            get {
                return this.no_of_entriesField;
            }
            set {
                this.no_of_entriesField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlType(AnonymousType=true)]
    public class FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_infoIdc_cal_infoGc_idc_per_cal_infoIdc_path_entry {
        
        private FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_infoIdc_cal_infoGc_idc_per_cal_infoIdc_path_entryGc_ftm_unified_idc_cal_path_prop[] idc_cal_path_propField;
        
        [System.Xml.Serialization.XmlElementAttribute("gc_ftm_unified_idc_cal_path_prop", typeof(FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_infoIdc_cal_infoGc_idc_per_cal_infoIdc_path_entryGc_ftm_unified_idc_cal_path_prop), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_infoIdc_cal_infoGc_idc_per_cal_infoIdc_path_entryGc_ftm_unified_idc_cal_path_prop[] idc_cal_path_prop {
            get {
                return this.idc_cal_path_propField;
            }
            set {
                this.idc_cal_path_propField = value;
            }
        }
    }
}
