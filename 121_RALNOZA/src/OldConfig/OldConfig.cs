#pragma warning disable 1591

using System;
using RALNOZA.OldConfig;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace OldConfig
{                    
    [System.Serializable]
    public class Setup
    {
        string productNameField;
        string numUnitsField;
        string numColumnsField;
        string applicationTitleField;
        string stationNameField;
        bool runRoundRobinScheduling;
        QSPRSetupType qSPRSetupField;
        DebugSettingType debugSettingField;
        string portManagerLocationField;

        public DebugSettingType DebugSettings
        {
            get
            {
                return this.debugSettingField;
            }
            set
            {
                this.debugSettingField = value;

            }
        }
        public string ProductName
        {
            get
            {
                return this.productNameField;
            }
            set
            {
                this.productNameField = value;
            }

        }
        public string NumberOfUnits
        {
            get
            {
                return this.numUnitsField;
            }
            set
            {
                this.numUnitsField = value;
            }

        }
        public string NumberOfColumnsToDisplay
        {
            get
            {
                return this.numColumnsField;
            }
            set
            {
                this.numColumnsField = value;
            }

        }
        public string ApplicationTitle
        {
            get
            {
                return this.applicationTitleField;
            }
            set
            {
                this.applicationTitleField = value;
            }
        }

        public string StationName
        {
            get
            {
                return this.stationNameField;
            }
            set
            {
                this.stationNameField = value;
            }
        }

        public QSPRSetupType QSPRSetup
        {
            get
            {
                return this.qSPRSetupField;
            }
            set
            {
                this.qSPRSetupField = value;
            }
        }
        public string DeviceConfigFile
        {
            get
            {
                return this.portManagerLocationField;
            }
            set
            {
                this.portManagerLocationField = value;
            }
        }
        public bool RunRoundRobinScheduling
        {
            get
            {
                return runRoundRobinScheduling;
            }
            set
            {
                runRoundRobinScheduling = value;
            }
        }
    };
    
    [System.Serializable]
    public class QSPRSetupType
    {
        private int connectDelayMsField = 3000;
        private int connectTriesField = 10;
        private TestTreeSetupType testTreeSetupField;
        private string qSPRExecutablePathField;
        private bool showQSPRStartStopMessagesField = false;
        private bool startQSPRAtStartOfQMSCT = true;
        private int remotingBasePortField;
        private bool getSerialNumberFromQSPRField;

        public int RemotingBasePort
        {
            get
            {
                return this.remotingBasePortField;
            }
            set
            {
                this.remotingBasePortField = value;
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

        public TestTreeSetupType TestTreeSetup
        {
            get
            {
                return this.testTreeSetupField;
            }
            set
            {
                this.testTreeSetupField = value;
            }
        }

        public int ConnectDelayMs
        {
            get
            {
                return this.connectDelayMsField;
            }
            set
            {
                this.connectDelayMsField = value;
            }
        }

        public int ConnectTries
        {
            get
            {
                return this.connectTriesField;
            }
            set
            {
                this.connectTriesField = value;
            }
        }

        public string QSPRExecutablePath
        {
            get
            {
                return this.qSPRExecutablePathField;
            }
            set
            {
                this.qSPRExecutablePathField = value;
            }
        }

        public bool ShowQSPRStartStopMessages
        {
            get
            {
                return this.showQSPRStartStopMessagesField;
            }
            set
            {
                this.showQSPRStartStopMessagesField = value;
            }
        }

        public bool StartQSPRAtStartOfQMSCT
        {
            get
            {
                return this.startQSPRAtStartOfQMSCT;
            }
            set
            {
                this.startQSPRAtStartOfQMSCT = value;
            }
        }
    }
    
    [System.Serializable]
    public class TestTreeSetupType
    {
        private GlobalVariableMgr globalVariablesField = new GlobalVariableMgr();
        private string testTreePathField;
        private string titleField;
        private int testTreeTimeoutSecondsField;
        private string serialNumberValidationRegexField;
        private string failInfoGlobalVariableField;
        private bool killQSPRImmediatelyOnTimeoutField;

        public GlobalVariableMgr GlobalVariables
        {
            get
            {
                return this.globalVariablesField;
            }
            set
            {
                this.globalVariablesField = value;
            }
        }

        public string TestTreePath
        {
            get
            {
                return this.testTreePathField;
            }
            set
            {
                this.testTreePathField = value;
            }
        }

        public string Title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        public int TestTreeTimeoutSeconds
        {
            get
            {
                return this.testTreeTimeoutSecondsField;
            }
            set
            {
                this.testTreeTimeoutSecondsField = value;
            }
        }

        public string SerialNumberValidationRegex
        {
            get
            {
                return this.serialNumberValidationRegexField;
            }
            set
            {
                this.serialNumberValidationRegexField = value;
            }
        }

        public string FailInfoGlobalVariable
        {
            get
            {
                return this.failInfoGlobalVariableField;
            }
            set
            {
                this.failInfoGlobalVariableField = value;
            }
        }

        public bool KillQSPRImmediatelyOnTimeout
        {
            get
            {
                return this.killQSPRImmediatelyOnTimeoutField;
            }
            set
            {
                this.killQSPRImmediatelyOnTimeoutField = value;
            }
        }
    }
    
    [System.Serializable]
    public class GlobalVariableMgr 
    {
        GlobalVbleType[] globalVbleTypeField;

        [System.Xml.Serialization.XmlElement("GlobalVariable")]
        public GlobalVbleType[] GlobalVariable
        {
            get
            {
                return this.globalVbleTypeField;
            }
            set
            {
                this.globalVbleTypeField = value;
            }
        }
    }
    
    [System.Serializable]
    public class GlobalVbleType
    {
        private string name;
        private string valueField;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.Serializable]
    public class DebugSettingType 
    {       
        bool useUSBSimulatoryVar;
        bool showDebugMessagesFromQSPR;

        public bool UseUSBSimulator
        {
            get
            {
                return useUSBSimulatoryVar;
            }
            set
            {
                useUSBSimulatoryVar = value;
        }
    }
        public bool ShowDebugMessagesFromQSPR
    {
        get
        {
            return showDebugMessagesFromQSPR;
        }
        set
        {
            showDebugMessagesFromQSPR = value;
        }
    }
}

}
#pragma warning restore 1591

namespace RALNOZA.QMSCT {
namespace OldConfigNamespace
{
    // QMSCT config file

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://configsetup.example/2004/XMLSchema/ConfigSetup")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://configsetup.example/2004/XMLSchema/ConfigSetup", IsNullable=false)]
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
        
        public bool RunRoundRobinScheduling {
            get {
                return this.runRoundRobinSchedulingField;
            }
            set {
                this.runRoundRobinSchedulingField = value;
            }
        }
        
        public DebugSettingType DebugSettings {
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

        [System.Xml.Serialization.XmlArrayItemAttribute("PortMap", IsNullable=false)]
        public PortMapType[] PortMapping {
            get {
                return this.portMappingField;
            }
            set {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://configsetup.example/2004/XMLSchema/ConfigSetup")]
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
        
        public bool ShowDebugMessagesFromQSPR {
            get {
                return this.showDebugMessagesFromQSPRField;
            }
            set {
                this.showDebugMessagesFromQSPRField = value;
            }
        }
    }
    
}
}
