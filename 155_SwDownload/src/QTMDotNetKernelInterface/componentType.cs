using System;
using System.Xml;
using System.Xml.Serialization;
using BUILD;

namespace QTMDotNetKernelInterface
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class componentType
    {

        #region Private Variables

        private nameType[] nameField;
        private nameType[] flavorField;

        #endregion Private Variables

        #region Properties

        [System.Xml.Serialization.XmlElementAttribute("name", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public nameType[] name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("flavor", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public nameType[] flavor
        {
            get
            {
                return this.flavorField;
            }
            set
            {
                this.flavorField = value;
            }
        }

        #endregion Properties
    }
}
