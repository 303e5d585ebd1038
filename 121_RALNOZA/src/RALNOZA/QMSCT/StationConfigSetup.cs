// Written for the build: StationConfiguration serializes a StationConfigSetup (station .xml) whose
// classes the first commit lacks; members are those StationConfiguration reads and writes.
namespace RALNOZA.QMSCT
{
    using System.Xml.Serialization;
    using RALNOZA.OldConfig;

    [System.SerializableAttribute()]
    public class StationConfigSetup {
        public string StationName { get; set; }
        public string NumberOfPanels { get; set; }
        public string NumberOfColumns { get; set; }
        public string AppLanguage { get; set; }
        public bool ShowDebugMessagesFromQSPR { get; set; }
        public bool ShowSameColor { get; set; }
        public bool GetSNFromEngine { get; set; }
        public bool UseUSBSimulator { get; set; }
        public StationSetup Setup { get; set; }
        public OptionSetup Options { get; set; }
    }

    [System.SerializableAttribute()]
    public class StationSetup {
        public string DetectionInstanceValue { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("PortMapping")]
        public PortMapType[] PortMapping { get; set; }
    }

    [System.SerializableAttribute()]
    public class OptionSetup {
        [System.Xml.Serialization.XmlElementAttribute("UsbSetup")]
        public VidPidType[] UsbSetup { get; set; }
        public SchedulingSetup Scheduling { get; set; }
    }

    [System.SerializableAttribute()]
    public class SchedulingSetup {
        public bool RunRoundRobinScheduling { get; set; }
        public bool StartQSPRAtStartOnSetup { get; set; }
    }

    /// <summary>
    /// The application's settings object handed to the configuration page.
    /// </summary>
    public class QMSCTConfig {
    }
}
