#pragma warning disable 1591

/// <summary>
///This specific section is used for Setup Port Detection Setting &gt;
///</summary>
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[global::System.SerializableAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/QMSCTConfiguration.xsd")]
public class QMSCTSetupPortDetectionSetting {
    
    private int portConnectionTimeoutInSecField;
    
    private int deviceManagerStablizationTimeoutInSecField;
    
    private QMSCTSetupPortDetectionSettingDriverString driverStringField;
    
    /// <remarks/>
    public int PortConnectionTimeoutInSec {
        get {
            return this.portConnectionTimeoutInSecField;
        }
        set {
            this.portConnectionTimeoutInSecField = value;
        }
    }
    
    /// <remarks/>
    public int DeviceManagerStablizationTimeoutInSec {
        get {
            return this.deviceManagerStablizationTimeoutInSecField;
        }
        set {
            this.deviceManagerStablizationTimeoutInSecField = value;
        }
    }
    
    /// <remarks/>
    public QMSCTSetupPortDetectionSettingDriverString DriverString {
        get {
            return this.driverStringField;
        }
        set {
            this.driverStringField = value;
        }
    }
}

/// <remarks/>
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[global::System.SerializableAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/QMSCTConfiguration.xsd")]
public class QMSCTSetupPortDetectionSettingDriverString {
    
    private string eDownloaderKeyField;
    
    private string diagnosticKeyField;
    
    private string customizedKeyField;
    
    /// <remarks/>
    public string EDownloaderKey {
        get {
            return this.eDownloaderKeyField;
        }
        set {
            this.eDownloaderKeyField = value;
        }
    }
    
    /// <remarks/>
    public string DiagnosticKey {
        get {
            return this.diagnosticKeyField;
        }
        set {
            this.diagnosticKeyField = value;
        }
    }
    
    /// <remarks/>
    public string CustomizedKey {
        get {
            return this.customizedKeyField;
        }
        set {
            this.customizedKeyField = value;
        }
    }
}

#pragma warning restore 1591
