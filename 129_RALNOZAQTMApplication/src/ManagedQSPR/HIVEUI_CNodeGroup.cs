using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
 

namespace ManagedQSPR
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class HIVEUI_CNodeGroup
    {

        private int objectSizeField;

        private uint schemaField;

        HIVEUI_CNode hIVEUI_CNodeField = new HIVEUI_CNode();
      

        private int folderOpenStateField;

        private int numOfElemntsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ObjectSize
        {
            get
            {
                return this.objectSizeField;
            }
            set
            {
                this.objectSizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint Schema
        {
            get
            {
                return this.schemaField;
            }
            set
            {
                this.schemaField = value;
            }
        }

        /// <remarks/>
        public HIVEUI_CNode HIVEUI_CNode1
        {
            get
            {
                return this.hIVEUI_CNodeField;
            }
            set
            {
                this.hIVEUI_CNodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int FolderOpenState
        {
            get
            {
                return this.folderOpenStateField;
            }
            set
            {
                this.folderOpenStateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumOfElemnts
        {
            get
            {
                return this.numOfElemntsField;
            }
            set
            {
                this.numOfElemntsField = value;
            }
        }

        private System.Collections.ArrayList listOfTests = new System.Collections.ArrayList();

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(typeof(HIVEUI_CNode))]
        [System.Xml.Serialization.XmlElementAttribute(typeof(HIVEUI_CNodeGroup))]
        [System.Xml.Serialization.XmlElementAttribute(typeof(HIVEUI_CNodeLinkedGroup))]
        public System.Collections.ArrayList ListOfTests
        {
            get
            {
                return this.listOfTests;
            }
            set
            {
                this.listOfTests = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class HIVEUI_BaseCNode
    {

        private int objectSizeField;

        private uint schemaField;

        private string typeNameField;

        private string nodeNameField;

        private int nodePIDField;

        private ulong nodePropertiesField;

        private ulong nodeLoopCountField;

        private ulong nodeDataField;

        private string nodeIDField;

        private string nodeConditionField;

        private string nodeBranchField;

        private string nodeRIDField;

        private string nodeDescriptionField;

        private string nodeLoopParameterNameField;

        private string nodeLoopParameterValueField;

        private string nodeSkipOnStateField;

        private string nodeSkipOnValueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ObjectSize
        {
            get
            {
                return this.objectSizeField;
            }
            set
            {
                this.objectSizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint Schema
        {
            get
            {
                return this.schemaField;
            }
            set
            {
                this.schemaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TypeName
        {
            get
            {
                return this.typeNameField;
            }
            set
            {
                this.typeNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NodeName
        {
            get
            {
                return this.nodeNameField;
            }
            set
            {
                this.nodeNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NodePID
        {
            get
            {
                return this.nodePIDField;
            }
            set
            {
                this.nodePIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong NodeProperties
        {
            get
            {
                return this.nodePropertiesField;
            }
            set
            {
                this.nodePropertiesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong NodeLoopCount
        {
            get
            {
                return this.nodeLoopCountField;
            }
            set
            {
                this.nodeLoopCountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ulong NodeData
        {
            get
            {
                return this.nodeDataField;
            }
            set
            {
                this.nodeDataField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NodeID
        {
            get
            {
                return this.nodeIDField;
            }
            set
            {
                this.nodeIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NodeCondition
        {
            get
            {
                return this.nodeConditionField;
            }
            set
            {
                this.nodeConditionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NodeBranch
        {
            get
            {
                return this.nodeBranchField;
            }
            set
            {
                this.nodeBranchField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NodeRID
        {
            get
            {
                return this.nodeRIDField;
            }
            set
            {
                this.nodeRIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NodeDescription
        {
            get
            {
                return this.nodeDescriptionField;
            }
            set
            {
                this.nodeDescriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NodeLoopParameterName
        {
            get
            {
                return this.nodeLoopParameterNameField;
            }
            set
            {
                this.nodeLoopParameterNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NodeLoopParameterValue
        {
            get
            {
                return this.nodeLoopParameterValueField;
            }
            set
            {
                this.nodeLoopParameterValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NodeSkipOnState
        {
            get
            {
                return this.nodeSkipOnStateField;
            }
            set
            {
                this.nodeSkipOnStateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NodeSkipOnValue
        {
            get
            {
                return this.nodeSkipOnValueField;
            }
            set
            {
                this.nodeSkipOnValueField = value;
            }
        }

        private List<HIVEUI_Parameters> hIVEUI_CDataTypeGroupField = new List<HIVEUI_Parameters>();

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("HIVEUI_CDataTypeGroup", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<HIVEUI_Parameters> HIVEUI_CDataTypeGroup
        {
            get
            {
                return this.hIVEUI_CDataTypeGroupField;
            }
            set
            {
                this.hIVEUI_CDataTypeGroupField = value;
            }
        }
    }
}
