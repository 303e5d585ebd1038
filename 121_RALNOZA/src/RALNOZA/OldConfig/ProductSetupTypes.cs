// Written for the build: ProductConfigManager serializes a ProductSetup (.pcfg) whose classes the
// first commit lacks; members are those ProductConfigManager and ProductConfigControl read and write.
namespace RALNOZA.OldConfig
{
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://qwbstest.talvavan.com/2004/XMLSchema/ConfigSetup", IsNullable=false)]
    public class ProductSetup {
        public GeneralProductSetupType GeneralProductSetup { get; set; }
        public QSPRSetupType QSPRSetup { get; set; }
        public QFILSetupType QFILSetup { get; set; }
    }

    [System.SerializableAttribute()]
    public class GeneralProductSetupType {
        public string ProductName { get; set; }
        public string StationConfigName { get; set; }
        public string DownloadEngine { get; set; }
        public string BinaryImageFolderPath { get; set; }
        public string Programmer { get; set; }
    }

    [System.SerializableAttribute()]
    public class QFILSetupType {
        public string ContentsFilePath { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("RawProgramAndPatchFiles")]
        public RawprogramAndPatchFileName[] RawProgramAndPatchFiles { get; set; }
    }
}

[System.SerializableAttribute()]
public class RawprogramAndPatchFileName {
    public string RawProgramFile { get; set; }
    public string PatchFile { get; set; }
}
