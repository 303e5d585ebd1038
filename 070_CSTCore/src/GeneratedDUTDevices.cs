/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/WLAN_11ad_DUT.xsd")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/WLAN_11ad_DUT.xsd", IsNullable=false)]
public class WLAN11adDevices {
    
    private WLAN11adDevicesUnitConfig[] unitConfigField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("UnitConfig")]
    public WLAN11adDevicesUnitConfig[] UnitConfig {
        get {
            return this.unitConfigField;
        }
        set {
            this.unitConfigField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/WLAN_11ad_DUT.xsd")]
public class WLAN11adDevicesUnitConfig {
    
    private WLAN11adDevicesUnitConfigOptionalUnitInfo[] optionalUnitInfoField;
    
    private string[] textField;
    
    private WLAN11adDevicesUnitConfigType typeField;
    
    private bool typeFieldSpecified;
    
    private bool enabledField;
    
    private bool enabledFieldSpecified;
    
    private WLAN11adDevicesUnitConfigOS osField;
    
    private bool osFieldSpecified;
    
    private string resourceIDField;

    private string sSIDField;

    private string iPAddress11adField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("OptionalUnitInfo")]
    public WLAN11adDevicesUnitConfigOptionalUnitInfo[] OptionalUnitInfo {
        get {
            return this.optionalUnitInfoField;
        }
        set {
            this.optionalUnitInfoField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTextAttribute()]
    public string[] Text {
        get {
            return this.textField;
        }
        set {
            this.textField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public WLAN11adDevicesUnitConfigType Type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TypeSpecified {
        get {
            return this.typeFieldSpecified;
        }
        set {
            this.typeFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool Enabled {
        get {
            return this.enabledField;
        }
        set {
            this.enabledField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EnabledSpecified {
        get {
            return this.enabledFieldSpecified;
        }
        set {
            this.enabledFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public WLAN11adDevicesUnitConfigOS OS {
        get {
            return this.osField;
        }
        set {
            this.osField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool OSSpecified {
        get {
            return this.osFieldSpecified;
        }
        set {
            this.osFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ResourceID {
        get {
            return this.resourceIDField;
        }
        set {
            this.resourceIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string SSID {
        get {
            return this.sSIDField;
        }
        set {
            this.sSIDField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string IPAddress11ad {
        get {
            return this.iPAddress11adField;
        }
        set {
            this.iPAddress11adField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/WLAN_11ad_DUT.xsd")]
public class WLAN11adDevicesUnitConfigOptionalUnitInfo {
    
    private string configItemField;
    
    private string valueField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ConfigItem {
        get {
            return this.configItemField;
        }
        set {
            this.configItemField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/WLAN_11ad_DUT.xsd")]
public enum WLAN11adDevicesUnitConfigType {
    
    /// <remarks/>
    AP,
    
    /// <remarks/>
    STA,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/WLAN_11ad_DUT.xsd")]
public enum WLAN11adDevicesUnitConfigOS {
    
    /// <remarks/>
    Linux,
    
    /// <remarks/>
    Android,
    
    /// <remarks/>
    Winx86,
    
    /// <remarks/>
    OpenWrt,
    
    /// <remarks/>
    NoDevice,
}
