using System;
using System.Xml.Serialization;
using System.Collections;

namespace ManagedQSPR
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class HIVEUI_Parameters {
    private int objectSizeField;
    private uint schemaField;
    private HIVEUI_ParamDetails hIVEUI_CDataTypeField = new HIVEUI_ParamDetails();
    private int numOfElemntsField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int ObjectSize {
        get {
            return this.objectSizeField;
        }
        set {
            this.objectSizeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public uint Schema {
        get {
            return this.schemaField;
        }
        set {
            this.schemaField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("HIVEUI_CDataType")]
    public HIVEUI_ParamDetails HIVEUI_CDataType {
        get {
            return this.hIVEUI_CDataTypeField;
        }
        set {
            this.hIVEUI_CDataTypeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int NumOfElemnts {
        get {
            return this.numOfElemntsField;
        }
        set {
            this.numOfElemntsField = value;
        }
    }
    
    ArrayList dataTypes = new ArrayList();
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(typeof(HIVEUI_CBool))]
    [System.Xml.Serialization.XmlElementAttribute(typeof(HIVEUI_CInt))]
    [System.Xml.Serialization.XmlElementAttribute(typeof(HIVEUI_CDouble))]
    [System.Xml.Serialization.XmlElementAttribute(typeof(HIVEUI_CStr))]
    public ArrayList DataTypes
    {
        get
        {
            return dataTypes;
        }
        set
        {
            dataTypes = value;
        }
    }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class HIVEUI_CStr {
        private int objectSizeField;
        private uint schemaField;
        HIVEUI_ParamDetails hIVEUI_CDataTypeField;
        private int caseField;
        private int numberOfArrayElementsField;
        private string dataField;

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
        [System.Xml.Serialization.XmlElementAttribute("HIVEUI_CDataType")]
        public HIVEUI_ParamDetails HIVEUI_CDataType
        {
            get
            {
                return this.hIVEUI_CDataTypeField;
            }
            set
            {
                this.hIVEUI_CDataTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Case
        {
            get
            {
                return this.caseField;
            }
            set
            {
                this.caseField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumberOfArrayElements
        {
            get
            {
                return this.numberOfArrayElementsField;
            }
            set
            {
                this.numberOfArrayElementsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class HIVEUI_CInt {
        private int objectSizeField;
        private uint schemaField;
        HIVEUI_ParamDetails hIVEUI_CDataTypeField;
        private string typeField;
        private int numberOfArrayElementsField;
        private string dataField;
        private string upperLimitField;
        private string lowerLimitField;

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
        [System.Xml.Serialization.XmlElementAttribute("HIVEUI_CDataType")]
        public HIVEUI_ParamDetails HIVEUI_CDataType
        {
            get
            {
                return this.hIVEUI_CDataTypeField;
            }
            set
            {
                this.hIVEUI_CDataTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumberOfArrayElements
        {
            get
            {
                return this.numberOfArrayElementsField;
            }
            set
            {
                this.numberOfArrayElementsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpperLimit
        {
            get
            {
                return this.upperLimitField;
            }
            set
            {
                this.upperLimitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LowerLimit
        {
            get
            {
                return this.lowerLimitField;
            }
            set
            {
                this.lowerLimitField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class HIVEUI_CBool {
        private int objectSizeField;
        private uint schemaField;
        HIVEUI_ParamDetails hIVEUI_CDataTypeField;
        private string typeField;
        private int numberOfArrayElementsField;
        private string dataField;
        private string upperLimitField;
        private string lowerLimitField;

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
        [System.Xml.Serialization.XmlElementAttribute("HIVEUI_CDataType")]
        public HIVEUI_ParamDetails HIVEUI_CDataType
        {
            get
            {
                return this.hIVEUI_CDataTypeField;
            }
            set
            {
                this.hIVEUI_CDataTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumberOfArrayElements
        {
            get
            {
                return this.numberOfArrayElementsField;
            }
            set
            {
                this.numberOfArrayElementsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UpperLimit
        {
            get
            {
                return this.upperLimitField;
            }
            set
            {
                this.upperLimitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LowerLimit
        {
            get
            {
                return this.lowerLimitField;
            }
            set
            {
                this.lowerLimitField = value;
            }
        }
    }
}
