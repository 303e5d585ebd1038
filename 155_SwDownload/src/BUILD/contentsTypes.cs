using System;
using System.Xml.Serialization;

namespace BUILD
{
    // The element types of a meta-build's contents.xml that build_extract.cs refers to: a named
    // text value (baseType) for names, paths and build IDs, and the file, product and tool entries.

    public class nameType : baseType
    {
    }

    public class buildIdType : baseType
    {
    }

    public class relPathType : baseType
    {
        [XmlAttribute()]
        public string flavor { get; set; }
    }

    public class relPathTypeRestriction : baseType
    {
    }

    public class windowsRootPathType : rootPathType
    {
    }

    public class linuxRootPathType : rootPathType
    {
    }

    public class fileType
    {
        [XmlElement("file_name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public nameType[] file_name { get; set; }

        [XmlElement("file_path", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public relPathType[] file_path { get; set; }
    }

    public class productInfoType
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string product_name { get; set; }
    }

    public class buildToolType
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public nameType name { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public baseType version { get; set; }
    }
}
