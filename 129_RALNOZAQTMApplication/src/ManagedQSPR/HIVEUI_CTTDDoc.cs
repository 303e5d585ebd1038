using System.Xml.Serialization;

namespace ManagedQSPR
{
    /// <summary>
    /// The document element of a QSPR2 (SUITE) test tree file, as QSPR2Format writes it: the
    /// product that wrote it, the tree font, and the root group holding the tree's nodes.
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class HIVEUI_CTTDDoc
    {
        public int ObjectSize { get; set; }
        public uint Schema { get; set; }
        public string ProductName { get; set; }
        public string ProductOriginalFileName { get; set; }
        public string ProductVersion { get; set; }
        public string CompanyName { get; set; }
        public string LegalCopyright { get; set; }
        public string LegalTrademarks { get; set; }
        public int IconState { get; set; }
        public HIVEUI_CTTDDocHIVEUI_CLogFont HIVEUI_CLogFont { get; set; }
        public HIVEUI_CNodeRootGroup HIVEUI_CNodeRootGroup { get; set; }
    }

    /// <summary>The tree font of a QSPR2 document; written empty, so the reader keeps its default font.</summary>
    [XmlType(AnonymousType = true)]
    public class HIVEUI_CTTDDocHIVEUI_CLogFont
    {
    }

    /// <summary>The root group of a QSPR2 document: the tree's top folder.</summary>
    public class HIVEUI_CNodeRootGroup
    {
        public int ObjectSize { get; set; }
        public uint Schema { get; set; }
        public HIVEUI_CNodeGroup HIVEUI_CNodeGroup { get; set; }
    }
}
