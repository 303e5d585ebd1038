using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace="http://tempuri.org/PhoneConfiguration.xsd")]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://tempuri.org/PhoneConfiguration.xsd", IsNullable = false)]
public class DeviceConfiguration {
    
    private string deviceTypeField;
    
    private SoftwareDownloadFiles swDownloadFilesField;
    
    private SoftwareDownloadOptions swDownloadOptionsField;
    
    private SoftwareDownloadTimeouts swDownloadTimeoutsField;
    
    public string DeviceType {
        get {
            return this.deviceTypeField;
        }
        set {
            this.deviceTypeField = value;
        }
    }
    
    public SoftwareDownloadFiles SwDownloadFiles {
        get {
            return this.swDownloadFilesField;
        }
        set {
            this.swDownloadFilesField = value;
        }
    }
    
    public SoftwareDownloadOptions SwDownloadOptions {
        get {
            return this.swDownloadOptionsField;
        }
        set {
            this.swDownloadOptionsField = value;
        }
    }
    
    public SoftwareDownloadTimeouts SwDownloadTimeouts {
        get {
            return this.swDownloadTimeoutsField;
        }
        set {
            this.swDownloadTimeoutsField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/PhoneConfiguration.xsd")]
public class SoftwareDownloadTimeouts {
    
    private int sleepTimeToDOWNLOADmodeField;
    
    private int sleepTimeToGOcommandField;
    
    private int pauseTimeAfterEachWriteField;
    
    public int SleepTimeToDOWNLOADmode {
        get {
            return this.sleepTimeToDOWNLOADmodeField;
        }
        set {
            this.sleepTimeToDOWNLOADmodeField = value;
        }
    }
    
    public int SleepTimeToGOcommand {
        get {
            return this.sleepTimeToGOcommandField;
        }
        set {
            this.sleepTimeToGOcommandField = value;
        }
    }
    
    public int PauseTimeAfterEachWrite {
        get {
            return this.pauseTimeAfterEachWriteField;
        }
        set {
            this.pauseTimeAfterEachWriteField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/PhoneConfiguration.xsd")]
public class SoftwareDownloadOptions {
    
    private bool overridePrtnTableField;
    
    private bool useTrustedModeField;
    
    private bool skipGoToDownloadField;
    
    public bool OverridePrtnTable {
        get {
            return this.overridePrtnTableField;
        }
        set {
            this.overridePrtnTableField = value;
        }
    }
    
    public bool UseTrustedMode {
        get {
            return this.useTrustedModeField;
        }
        set {
            this.useTrustedModeField = value;
        }
    }
    
    public bool SkipGoToDownload {
        get {
            return this.skipGoToDownloadField;
        }
        set {
            this.skipGoToDownloadField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/PhoneConfiguration.xsd")]
public class SoftwareDownloadFiles {
    
    private string aRMPRGField;
    
    private string partitionField;
    
    private string preBootLoaderField;
    
    private string qCSecBootLoaderField;

    private string qCSecBootLoaderHeaderFileField;

    private string oEMSecBootLoaderField;

    private string oEMSecBootLoaderHeaderFileField;

    private string deviceBootLoaderField;

    private string qFailSafeBootLoaderField;
    
    private string oSBootLoaderField;
    
    private string modemFileField;

    private string modemFileHeaderField;

    private string appsFileField;

    private string appsFileHeaderField;

    private string appsBootLoaderField;

    private string appsBootLoaderFileHeaderField;
    
    private string windowsCEField;
    
    private string dSP1Field;
    
    private string dSP2Field;
    
    private string aDSPField;
    
    private string trustZoneField;
    
    private string mBRField;
    
    private string rOFS1Field;
    
    private string rOFS2Field;
    
    private string rOFS3Field;
    
    public string ARMPRG {
        get {
            return this.aRMPRGField;
        }
        set {
            this.aRMPRGField = value;
        }
    }
    
    public string Partition {
        get {
            return this.partitionField;
        }
        set {
            this.partitionField = value;
        }
    }
    
    public string PreBootLoader {
        get {
            return this.preBootLoaderField;
        }
        set {
            this.preBootLoaderField = value;
        }
    }
    
    public string QCSecBootLoader {
        get {
            return this.qCSecBootLoaderField;
        }
        set {
            this.qCSecBootLoaderField = value;
        }
    }

    public string QCSecBootLoaderHeader
    {
        get
        {
            return this.qCSecBootLoaderHeaderFileField;
        }
        set
        {
            this.qCSecBootLoaderHeaderFileField = value;
        }
    }

    public string OEMSecBootLoader {
        get {
            return this.oEMSecBootLoaderField;
        }
        set {
            this.oEMSecBootLoaderField = value;
        }
    }
    
    public string OEMSecBootLoaderHeader
    {
        get
        {
            return this.oEMSecBootLoaderHeaderFileField;
        }
        set
        {
            this.oEMSecBootLoaderHeaderFileField = value;
        }
    }
    
    public string DeviceBootLoader {
        get {
            return this.deviceBootLoaderField;
        }
        set {
            this.deviceBootLoaderField = value;
        }
    }
    
    public string QFailSafeBootLoader {
        get {
            return this.qFailSafeBootLoaderField;
        }
        set {
            this.qFailSafeBootLoaderField = value;
        }
    }
    
    public string OSBootLoader {
        get {
            return this.oSBootLoaderField;
        }
        set {
            this.oSBootLoaderField = value;
        }
    }
    
    public string ModemFile {
        get {
            return this.modemFileField;
        }
        set {
            this.modemFileField = value;
        }
    }

    public string ModemFileHeader
    {
        get
        {
            return this.modemFileHeaderField;
        }
        set
        {
            this.modemFileHeaderField = value;
        }
    }

    public string AppsFile {
        get {
            return this.appsFileField;
        }
        set {
            this.appsFileField = value;
        }
    }

    public string AppsFileHeader
    {
        get
        {
            return this.appsFileHeaderField;
        }
        set
        {
            this.appsFileHeaderField = value;
        }
    }

    public string AppsBootLoader
    {
        get
        {
            return this.appsBootLoaderField;
        }
        set
        {
            this.appsBootLoaderField = value;
        }
    }

    public string AppsBootLoaderFileHeader
    {
        get
        {
            return this.appsBootLoaderFileHeaderField;
        }
        set
        {
            this.appsBootLoaderFileHeaderField = value;
        }
    }
    
    public string WinMobile {
        get {
            return this.windowsCEField;
        }
        set {
            this.windowsCEField = value;
        }
    }
    
    public string DSP1 {
        get {
            return this.dSP1Field;
        }
        set {
            this.dSP1Field = value;
        }
    }
    
    public string DSP2 {
        get {
            return this.dSP2Field;
        }
        set {
            this.dSP2Field = value;
        }
    }
    
    public string ADSP {
        get {
            return this.aDSPField;
        }
        set {
            this.aDSPField = value;
        }
    }
    
    public string TrustZone {
        get {
            return this.trustZoneField;
        }
        set {
            this.trustZoneField = value;
        }
    }
    
    public string MBR {
        get {
            return this.mBRField;
        }
        set {
            this.mBRField = value;
        }
    }
    
    public string ROFS1 {
        get {
            return this.rOFS1Field;
        }
        set {
            this.rOFS1Field = value;
        }
    }
    
    public string ROFS2 {
        get {
            return this.rOFS2Field;
        }
        set {
            this.rOFS2Field = value;
        }
    }
    
    public string ROFS3 {
        get {
            return this.rOFS3Field;
        }
        set {
            this.rOFS3Field = value;
        }
    }
}
