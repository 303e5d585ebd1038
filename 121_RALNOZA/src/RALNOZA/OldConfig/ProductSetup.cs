namespace RALNOZA.OldConfig
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://qwbstest.talvavan.com/2004/XMLSchema/ConfigSetup")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://qwbstest.talvavan.com/2004/XMLSchema/ConfigSetup", IsNullable=false)]
    public class QMSCTSetup {
        
        private string productNameField;
        
        private string numberOfPanelsField;
        
        private string numberOfColumnsField;
        
        private string applicationTitleField;
        
        private string appLanguageField;
        
        private string stationNameField;
        
        private QSPRSetupType qSPRSetupField;
        
        private bool startAllTestServerAtInitializationField;
        
        private bool runRoundRobinSchedulingField;
        
        private DebugSettingType debugSettingsField;
        
        private string binaryImageFolderPathField;
        
        private RALNOZA.QMSCT.DetectionInstance detectionInstance;
        
        private PortMapType[] portMappingField;
        
        private VidPidType[] usbSetupField;
        
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
        
        public string NumberOfPanels {
            get {
                return this.numberOfPanelsField;
            }
            set {
                this.numberOfPanelsField = value;
            }
        }
        
        public string NumberOfColumns {
            get {
                return this.numberOfColumnsField;
            }
            set {
                this.numberOfColumnsField = value;
            }
        }
        
        public string ApplicationTitle {
            get {
                return this.applicationTitleField;
            }
            set {
                this.applicationTitleField = value;
            }
        }
        
        public string AppLanguage {
            get {
                return this.appLanguageField;
            }
            set {
                this.appLanguageField = value;
            }
        }
        
        public string StationName {
            get {
                return this.stationNameField;
            }
            set {
                this.stationNameField = value;
            }
        }
        
        public QSPRSetupType QSPRSetup {
            get {
                return this.qSPRSetupField;
            }
            set {
                this.qSPRSetupField = value;
            }
        }
        
        public bool StartAllTestServerAtInitialization {
            get {
                return this.startAllTestServerAtInitializationField;
            }
            set {
                this.startAllTestServerAtInitializationField = value;
            }
        }

        public bool RunRoundRobinScheduling
        {
            get
            {
                return this.runRoundRobinSchedulingField;
            }
            set
            {
                this.runRoundRobinSchedulingField = value;
            }
        }

        public DebugSettingType DebugSettings 
        {
            get {
                return this.debugSettingsField;
            }
            set {
                this.debugSettingsField = value;
            }
        }
        
        public string BinaryImageFolderPath {
            get {
                return this.binaryImageFolderPathField;
            }
            set {
                this.binaryImageFolderPathField = value;
            }
        }
        
        public RALNOZA.QMSCT.DetectionInstance DetectionInstanceValue {
            get {
                return this.detectionInstance;
            }
            set {
                this.detectionInstance = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("PortMap", IsNullable = false)]
        public PortMapType[] PortMapping
        {
            get
            {
                return this.portMappingField;
            }
            set
            {
                this.portMappingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("VidPid", IsNullable=false)]
        public VidPidType[] UsbSetup {
            get {
                return this.usbSetupField;
            }
            set {
                this.usbSetupField = value;
            }
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://qwbstest.talvavan.com/2004/XMLSchema/ConfigSetup")]
    public class QSPRSetupType {
        
        private TestTreeSetupType testTreeSetupField;
        
        private int connectDelayMsField;
        
        private int connectTriesField;
        
        private string qSPRExecutablePathField;
        
        private bool showQSPRStartStopMessagesField;
        
        private bool startQSPRAtStartOfQMSCTField;

        private bool getSerialNumberFromQSPRField;

        public TestTreeSetupType TestTreeSetup {
            get {
                return this.testTreeSetupField;
            }
            set {
                this.testTreeSetupField = value;
            }
        }
        
        public int ConnectDelayMs {
            get {
                return this.connectDelayMsField;
            }
            set {
                this.connectDelayMsField = value;
            }
        }
        
        public int ConnectTries {
            get {
                return this.connectTriesField;
            }
            set {
                this.connectTriesField = value;
            }
        }
        
        public string QSPRExecutablePath {
            get {
                return this.qSPRExecutablePathField;
            }
            set {
                this.qSPRExecutablePathField = value;
            }
        }
        
        public bool ShowQSPRStartStopMessages {
            get {
                return this.showQSPRStartStopMessagesField;
            }
            set {
                this.showQSPRStartStopMessagesField = value;
            }
        }
        
        public bool StartQSPRAtStartOfQMSCT {
            get {
                return this.startQSPRAtStartOfQMSCTField;
            }
            set {
                this.startQSPRAtStartOfQMSCTField = value;
            }
        }

        public bool GetSerialNumberFromQSPR
        {
            get
            {
                return this.getSerialNumberFromQSPRField;
            }
            set
            {
                this.getSerialNumberFromQSPRField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://qwbstest.talvavan.com/2004/XMLSchema/ConfigSetup")]
    public class TestTreeSetupType {
        
        private GlobalVariableType[] globalVariablesField;
        
        private int testTreeTimeoutSecondsField;
        
        private string titleField;
        
        private bool killQSPRImmediatelyOnTimeoutField;
        
        private string testTreePathField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("GlobalVariable", IsNullable=false)]
        public GlobalVariableType[] GlobalVariables {
            get {
                return this.globalVariablesField;
            }
            set {
                this.globalVariablesField = value;
            }
        }
        
        public int TestTreeTimeoutSeconds {
            get {
                return this.testTreeTimeoutSecondsField;
            }
            set {
                this.testTreeTimeoutSecondsField = value;
            }
        }
        
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public bool KillQSPRImmediatelyOnTimeout {
            get {
                return this.killQSPRImmediatelyOnTimeoutField;
            }
            set {
                this.killQSPRImmediatelyOnTimeoutField = value;
            }
        }
        
        public string TestTreePath {
            get {
                return this.testTreePathField;
            }
            set {
                this.testTreePathField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://qwbstest.talvavan.com/2004/XMLSchema/ConfigSetup")]
    public class GlobalVariableType {
        
        private string nameField;
        
        private string valueField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://qwbstest.talvavan.com/2004/XMLSchema/ConfigSetup")]
    public class VidPidType {
        
        private string vIDField;
        
        private string pIDField;
        
        private bool ignoreField;
        
        public string VID {
            get {
                return this.vIDField;
            }
            set {
                this.vIDField = value;
            }
        }
        
        public string PID {
            get {
                return this.pIDField;
            }
            set {
                this.pIDField = value;
            }
        }

        public bool Ignore
        {
            get
            {
                return this.ignoreField;
            }
            set
            {
                this.ignoreField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://qwbstest.talvavan.com/2004/XMLSchema/ConfigSetup")]
    public class PortMapType {

        private int panelNumberField;

        private int cOMPortAtStartField;

        private int cOMPortAfterPowerCycleField;

        private string usbPhysicalAddress;

        public int PanelNumber
        {
            get
            {
                return this.panelNumberField;
            }
            set
            {
                this.panelNumberField = value;
            }
        }

        public int COMPortAtStart
        {
            get
            {
                return this.cOMPortAtStartField;
            }
            set
            {
                this.cOMPortAtStartField = value;
            }
        }

        public int COMPortAfterPowerCycle
        {
            get
            {
                return this.cOMPortAfterPowerCycleField;
            }
            set
            {
                this.cOMPortAfterPowerCycleField = value;
            }
        }

        public string USBPhysicalAddress 
        {
            get
            {
                return this.usbPhysicalAddress;
            }
            set
            {
                this.usbPhysicalAddress = value;
            }
        }

    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://qwbstest.talvavan.com/2004/XMLSchema/ConfigSetup")]
    public class DebugSettingType {
        
        private bool useUSBSimulatorField;
        
        private bool showDebugMessagesFromQSPRField;
        
        public bool UseUSBSimulator {
            get {
                return this.useUSBSimulatorField;
            }
            set {
                this.useUSBSimulatorField = value;
            }
        }

        public bool ShowDebugMessagesFromQSPR
        {
            get
            {
                return this.showDebugMessagesFromQSPRField;
            }
            set
            {
                this.showDebugMessagesFromQSPRField = value;
            }
        }
    }
}
