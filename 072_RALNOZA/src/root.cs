using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Xml.Schema;
using System.ComponentModel;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class root {
    
    private rootWPAN15p4Configuration wPAN15p4ConfigurationField;
    
    /// <remarks/>
    public rootWPAN15p4Configuration WPAN15p4Configuration {
        get {
            return this.wPAN15p4ConfigurationField;
        }
        set {
            this.wPAN15p4ConfigurationField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class rootWPAN15p4Configuration {
    
    private rootWPAN15p4ConfigurationDUT dUTField;
    
    /// <remarks/>
    public rootWPAN15p4ConfigurationDUT DUT {
        get {
            return this.dUTField;
        }
        set {
            this.dUTField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class rootWPAN15p4ConfigurationDUT {
    
    private string dUTInterfaceDLLField;
    
    private rootWPAN15p4ConfigurationDUTDUTConfig[] dUTConfigField;
    
    /// <remarks/>
    public string DUTInterfaceDLL {
        get {
            return this.dUTInterfaceDLLField;
        }
        set {
            this.dUTInterfaceDLLField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("DUTConfig")]
    public rootWPAN15p4ConfigurationDUTDUTConfig[] DUTConfig {
        get {
            return this.dUTConfigField;
        }
        set {
            this.dUTConfigField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class rootWPAN15p4ConfigurationDUTDUTConfig {
    
    private bool enabledField;
    
    private string connectionTypeField;
    
    private string cOMPORTField;
    
    private uint bAUDRATEField;
    
    private string hANDSHAKEField;
    
    private string dIAGTargetTypeField;
    
    private string dIAGTypeField;

    private bool useQPSTField;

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
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ConnectionType {
        get {
            return this.connectionTypeField;
        }
        set {
            this.connectionTypeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string COMPORT {
        get {
            return this.cOMPORTField;
        }
        set {
            this.cOMPORTField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint BAUDRATE {
        get {
            return this.bAUDRATEField;
        }
        set {
            this.bAUDRATEField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string HANDSHAKE {
        get {
            return this.hANDSHAKEField;
        }
        set {
            this.hANDSHAKEField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string DIAGTargetType {
        get {
            return this.dIAGTargetTypeField;
        }
        set {
            this.dIAGTargetTypeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string DIAGType {
        get {
            return this.dIAGTypeField;
        }
        set {
            this.dIAGTypeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool useQPST {
        get {
            return this.useQPSTField;
        }
        set {
            this.useQPSTField = value;
        }
    }
}
