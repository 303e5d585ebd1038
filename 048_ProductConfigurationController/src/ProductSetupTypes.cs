// Written for the build: ProductConfigManager serializes a ProductSetup (products, their
// configurations and engines) whose classes the first commit lacks; members are those it reads and writes.
namespace ProductConfigurationController
{
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    public class ProductSetup
    {
        [XmlElement("Product")]
        public ProductType[] Product { get; set; }
    }

    [System.SerializableAttribute()]
    public class ProductType
    {
        public string ProductName { get; set; }
        [XmlElement("Configuration")]
        public ConfigurationType[] Configuration { get; set; }
    }

    [System.SerializableAttribute()]
    public class ConfigurationType
    {
        public string Name { get; set; }
        public string StationConfigName { get; set; }
        public string Technology { get; set; }
        public EngineType Engine { get; set; }
        [XmlArrayItem("GV")]
        public GVType[] TechnologySpecificGV { get; set; }
        public string CustomConfigurationString { get; set; }
    }

    [System.SerializableAttribute()]
    public class EngineType
    {
        public string EngineName { get; set; }
        public string TestPlanFilePath { get; set; }
        public int TestTimeoutSeconds { get; set; }
        public int TestTimeoutSecondsOffset { get; set; }
    }

    [System.SerializableAttribute()]
    public class GVType
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
