using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public partial class CACombo : System.ComponentModel.INotifyPropertyChanged {
    
    private string comboIndexField;
    
    private string num_of_ul_sccField;
    
    private string num_of_dl_sccField;
    
    private string num_ccsField;
    
    private CAComboBandGroupsCABandGroup[] bandGroupsField;
    
    private CAComboAggregatedCellTypesCAAggregatedCellType[] aggregatedCellTypesField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string comboIndex {
        get {
            return this.comboIndexField;
        }
        set {
            this.comboIndexField = value;
            this.RaisePropertyChanged("comboIndex");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string num_of_ul_scc {
        get {
            return this.num_of_ul_sccField;
        }
        set {
            this.num_of_ul_sccField = value;
            this.RaisePropertyChanged("num_of_ul_scc");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string num_of_dl_scc {
        get {
            return this.num_of_dl_sccField;
        }
        set {
            this.num_of_dl_sccField = value;
            this.RaisePropertyChanged("num_of_dl_scc");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string num_ccs {
        get {
            return this.num_ccsField;
        }
        set {
            this.num_ccsField = value;
            this.RaisePropertyChanged("num_ccs");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("CABandGroup", typeof(CAComboBandGroupsCABandGroup), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
    public CAComboBandGroupsCABandGroup[] bandGroups {
        get {
            return this.bandGroupsField;
        }
        set {
            this.bandGroupsField = value;
            this.RaisePropertyChanged("bandGroups");
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("CAAggregatedCellType", typeof(CAComboAggregatedCellTypesCAAggregatedCellType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
    public CAComboAggregatedCellTypesCAAggregatedCellType[] aggregatedCellTypes {
        get {
            return this.aggregatedCellTypesField;
        }
        set {
            this.aggregatedCellTypesField = value;
            this.RaisePropertyChanged("aggregatedCellTypes");
        }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName) {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public partial class CAComboBandGroupsCABandGroup : System.ComponentModel.INotifyPropertyChanged {
    
    private int techField;
    
    private int bandField;
    
    private int dl_bw_classField;
    
    private int ul_bw_classField;
    
    private int sub6_dl_bw_classField;
    
    private int sub6_ul_bw_classField;
    
    private int mmw_dl_bw_classField;
    
    private int mmw_ul_bw_classField;
    
    private int ul_numAntennasField;
    
    private int dl_numAntennasField;
    
    private int is_ul_ccField;
    
    private int num_ccs_in_bandgrpField;
    
    private int lteCAContiguousTypeField;
    
    private int endcCAContiguousTypeField;
    
    private int is_endcField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int tech {
        get {
            return this.techField;
        }
        set {
            this.techField = value;
            this.RaisePropertyChanged("tech");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int band {
        get {
            return this.bandField;
        }
        set {
            this.bandField = value;
            this.RaisePropertyChanged("band");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int dl_bw_class {
        get {
            return this.dl_bw_classField;
        }
        set {
            this.dl_bw_classField = value;
            this.RaisePropertyChanged("dl_bw_class");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int ul_bw_class {
        get {
            return this.ul_bw_classField;
        }
        set {
            this.ul_bw_classField = value;
            this.RaisePropertyChanged("ul_bw_class");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int sub6_dl_bw_class {
        get {
            return this.sub6_dl_bw_classField;
        }
        set {
            this.sub6_dl_bw_classField = value;
            this.RaisePropertyChanged("sub6_dl_bw_class");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int sub6_ul_bw_class {
        get {
            return this.sub6_ul_bw_classField;
        }
        set {
            this.sub6_ul_bw_classField = value;
            this.RaisePropertyChanged("sub6_ul_bw_class");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int mmw_dl_bw_class {
        get {
            return this.mmw_dl_bw_classField;
        }
        set {
            this.mmw_dl_bw_classField = value;
            this.RaisePropertyChanged("mmw_dl_bw_class");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int mmw_ul_bw_class {
        get {
            return this.mmw_ul_bw_classField;
        }
        set {
            this.mmw_ul_bw_classField = value;
            this.RaisePropertyChanged("mmw_ul_bw_class");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int ul_numAntennas {
        get {
            return this.ul_numAntennasField;
        }
        set {
            this.ul_numAntennasField = value;
            this.RaisePropertyChanged("ul_numAntennas");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int dl_numAntennas {
        get {
            return this.dl_numAntennasField;
        }
        set {
            this.dl_numAntennasField = value;
            this.RaisePropertyChanged("dl_numAntennas");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int is_ul_cc {
        get {
            return this.is_ul_ccField;
        }
        set {
            this.is_ul_ccField = value;
            this.RaisePropertyChanged("is_ul_cc");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int num_ccs_in_bandgrp {
        get {
            return this.num_ccs_in_bandgrpField;
        }
        set {
            this.num_ccs_in_bandgrpField = value;
            this.RaisePropertyChanged("num_ccs_in_bandgrp");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int lteCAContiguousType {
        get {
            return this.lteCAContiguousTypeField;
        }
        set {
            this.lteCAContiguousTypeField = value;
            this.RaisePropertyChanged("lteCAContiguousType");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int endcCAContiguousType {
        get {
            return this.endcCAContiguousTypeField;
        }
        set {
            this.endcCAContiguousTypeField = value;
            this.RaisePropertyChanged("endcCAContiguousType");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int is_endc {
        get {
            return this.is_endcField;
        }
        set {
            this.is_endcField = value;
            this.RaisePropertyChanged("is_endc");
        }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName) {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public partial class CAComboAggregatedCellTypesCAAggregatedCellType : System.ComponentModel.INotifyPropertyChanged {
    
    private string techField;
    
    private string bandField;
    
    private string dl_earfcnField;
    
    private string dl_numAntennasField;
    
    private string ul_earfcnField;
    
    private string ul_numAntennasField;
    
    private string bwTypeField;
    
    private string bandwidthField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string tech {
        get {
            return this.techField;
        }
        set {
            this.techField = value;
            this.RaisePropertyChanged("tech");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string band {
        get {
            return this.bandField;
        }
        set {
            this.bandField = value;
            this.RaisePropertyChanged("band");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string dl_earfcn {
        get {
            return this.dl_earfcnField;
        }
        set {
            this.dl_earfcnField = value;
            this.RaisePropertyChanged("dl_earfcn");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string dl_numAntennas {
        get {
            return this.dl_numAntennasField;
        }
        set {
            this.dl_numAntennasField = value;
            this.RaisePropertyChanged("dl_numAntennas");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ul_earfcn {
        get {
            return this.ul_earfcnField;
        }
        set {
            this.ul_earfcnField = value;
            this.RaisePropertyChanged("ul_earfcn");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ul_numAntennas {
        get {
            return this.ul_numAntennasField;
        }
        set {
            this.ul_numAntennasField = value;
            this.RaisePropertyChanged("ul_numAntennas");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string bwType {
        get {
            return this.bwTypeField;
        }
        set {
            this.bwTypeField = value;
            this.RaisePropertyChanged("bwType");
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string bandwidth {
        get {
            return this.bandwidthField;
        }
        set {
            this.bandwidthField = value;
            this.RaisePropertyChanged("bandwidth");
        }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName) {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.81.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public partial class NewDataSet : System.ComponentModel.INotifyPropertyChanged {
    
    private CACombo[] itemsField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("CACombo")]
    public CACombo[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
            this.RaisePropertyChanged("Items");
        }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName) {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
