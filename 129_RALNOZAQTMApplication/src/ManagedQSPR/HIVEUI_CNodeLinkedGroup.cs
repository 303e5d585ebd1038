/*
 * Describes a linked group in XML: two header numbers, an integer link flag and one nested
 * HIVEUI_CNodeGroup, which in turn accepts this type in its ListOfTests, so groups and linked
 * groups can nest to any depth.
 */
using System.Xml.Serialization;

namespace ManagedQSPR
{
    public class HIVEUI_CNodeLinkedGroup
    {
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ObjectSize { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint Schema { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int IsLinkActive { get; set; }

        HIVEUI_CNodeGroup hIVEUI_CNodeGroupField = new HIVEUI_CNodeGroup();
        /// <summary>
        /// The nested group is written under the element name HIVEUI_CNodeGroup, not the property
        /// name. Because the field starts with an empty group, a new object serializes a group
        /// element unless a caller sets null.
        /// </summary>
        [XmlElement("HIVEUI_CNodeGroup", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public HIVEUI_CNodeGroup HIVEUI_CNodeGroupForLinkTree
        {
            get { return hIVEUI_CNodeGroupField; }
            set { hIVEUI_CNodeGroupField = value; }
        }
    }
}
