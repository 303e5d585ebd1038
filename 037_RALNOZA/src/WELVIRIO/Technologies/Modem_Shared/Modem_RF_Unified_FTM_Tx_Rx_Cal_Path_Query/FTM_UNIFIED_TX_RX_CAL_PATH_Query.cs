using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace RALNOZA.QRCT.Technologies.Modem_Shared.Modem_RF_Unified_FTM_Tx_Rx_Cal_Path_Query 
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class FTM_UNIFIED_TX_RX_CAL_PATHBand_dataGc_ftm_unified_tx_rx_cal_path_info_band_dataIdc_path_infoGc_idc_cal_path_infoIdc_cal_infoGc_idc_per_cal_infoIdc_path_entryGc_ftm_unified_idc_cal_path_prop {
        
        private string idc_path_typeField;
        
        private string rfm_path_idxField;
        
        private string valid_bw_cntField;
        
        private string bw_bitmaskField;
        
        private string valid_xfmr_bw_cntField;
        
        private string xfmr_bw_bitmaskField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string idc_path_type {
            get {
                return this.idc_path_typeField;
            }
            set {
                this.idc_path_typeField = value;
            }
        }
        
        public string IDC_PATH_TYPE 
        {
            get
            {
                string idcTpath = "";
                switch(idc_path_typeField)
                {
                    case "0":
                        idcTpath = "TxRSB";
                        break;

                    case "1":
                        idcTpath = "RxRSB";
                        break;

                    case "2":
                        idcTpath = "JRF";
                        break;

                    case "3":
                        idcTpath = "IIP2";
                        break;

                }
                return idcTpath;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string rfm_path_idx {
            get {
                return this.rfm_path_idxField;
            }
            set {
                this.rfm_path_idxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string valid_bw_cnt {
            get {
                return this.valid_bw_cntField;
            }
            set {
                this.valid_bw_cntField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bw_bitmask {
            get {
                return this.bw_bitmaskField;
            }
            set {
                this.bw_bitmaskField = value;
            }
        }

        public string BW_LIST
        {
            get
            {
                string bwList = "";

                int bitmask = Convert.ToInt32(bw_bitmaskField);
                int valid_cnt = 0;
                for (int i = 0; i < 12; ++i)
                {
                    if ((bitmask & 1 << i) > 0)
                    {
                        valid_cnt++;
                        switch (i)
                        {
                            case 0:
                            {
                                bwList = bwList + "1.4";
                                bwList += " ";
                                break;
                            }
                            case 1:
                            {
                                bwList = bwList + "3";
                                bwList += " ";
                                break;
                            }
                            case 2:
                            {
                                bwList = bwList + "5";
                                bwList += " ";
                                break;
                            }
                            case 3:
                            {
                                bwList = bwList + "10";
                                bwList += " ";
                                break;
                            }
                            case 4:
                            {
                                bwList = bwList + "15";
                                bwList += " ";
                                break;
                            }
                            case 5:
                            {
                                bwList = bwList + "20";
                                bwList += " ";
                                break;
                            }

                            case 6:
                            {
                                bwList = bwList + "40";
                                bwList += " ";
                                break;
                            }
                            case 7:
                            {
                                bwList = bwList + "20_20";
                                bwList += " ";
                                break;
                            }
                            case 8:
                            {
                                bwList = bwList + "15_20";
                                bwList += " ";
                                break;
                            }
                            case 9:
                            {
                                bwList = bwList + "60";
                                bwList += " ";
                                break;
                            }
                            case 10:
                            {
                                bwList = bwList + "80";
                                bwList += " ";
                                break;
                            }
                            case 11:
                            {
                                bwList = bwList + "100";
                                bwList += " ";
                                break;
                            }
                            default:
                            {
                                break;
                            }
                        }
                    }
                }

                return bwList;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string valid_xfmr_bw_cnt {
            get {
                return this.valid_xfmr_bw_cntField;
            }
            set {
                this.valid_xfmr_bw_cntField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string xfmr_bw_bitmask {
            get {
                return this.xfmr_bw_bitmaskField;
            }
            set {
                this.xfmr_bw_bitmaskField = value;
            }
        }

        public string XFMR_BW_LIST
        {
            get
            {
                string bwList = "";

                int bitmask = Convert.ToInt32(xfmr_bw_bitmaskField);
                int valid_cnt = 0;
                int numBw = 12;
                if (bitmask == 0)
                {
                    bwList += "NA";
                    bwList += " ";

                }
                else
                {
                    for (int i = 0; i < numBw; ++i)
                    {
                        if ((bitmask & 1 << i) > 0)
                        {
                            valid_cnt++;
                            switch (i)
                            {
                                case 0:
                                    {
                                        bwList = bwList + "1.4";
                                        bwList += " ";
                                        break;
                                    }

                                case 1:
                                    {
                                        bwList = bwList + "3";
                                        bwList += " ";
                                        break;
                                    }

                                case 2:
                                    {
                                        bwList = bwList + "5";
                                        bwList += " ";
                                        break;
                                    }

                                case 3:
                                    {
                                        bwList = bwList + "10";
                                        bwList += " ";
                                        break;
                                    }

                                case 4:
                                    {
                                        bwList = bwList + "15";
                                        bwList += " ";
                                        break;
                                    }

                                case 5:
                                    {
                                        bwList = bwList + "20";
                                        bwList += " ";
                                        break;
                                    }

                                case 6:
                                    {
                                        bwList = bwList + "40";
                                        bwList += " ";
                                        break;
                                    }

                                case 7:
                                    {
                                        bwList = bwList + "20_20";
                                        bwList += " ";
                                        break;
                                    }

                                case 8:
                                    {
                                        bwList = bwList + "15_20";
                                        bwList += " ";
                                        break;
                                    }

                                case 9:
                                    {
                                        bwList = bwList + "60";
                                        bwList += " ";
                                        break;
                                    }

                                case 10:
                                    {
                                        bwList = bwList + "80";
                                        bwList += " ";
                                        break;
                                    }

                                case 11:
                                    {
                                        bwList = bwList + "100";
                                        bwList += " ";
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }
                        }
                    }
                }
                return bwList;
            }
        }


    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class NewDataSet {
        
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("FTM_UNIFIED_TX_RX_CAL_PATH", typeof(FTM_UNIFIED_TX_RX_CAL_PATH))]
        [System.Xml.Serialization.XmlElementAttribute("unsignedShort", typeof(unsignedShort), IsNullable=true)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}

#pragma warning restore 1591
