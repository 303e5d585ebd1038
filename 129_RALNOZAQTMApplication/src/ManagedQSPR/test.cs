using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ManagedQSPR
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class HIVEUI_CNode {
    private int objectSizeField;

    private uint schemaField;

    private string typeNameField;

    private string nodeNameField;

    private int nodePIDField;

    private ulong nodePropertiesField;

    private ulong nodeLoopCountField;

    private ulong nodeDataField;

    private int nodeIDField;

    private string nodeConditionField;

    private string nodeBranchField;

    private string nodeRIDField;

    private string nodeDescriptionField;

    private string nodeLoopParameterNameField;

    private string nodeLoopParameterValueField;

    private string nodeSkipOnStateField;

    private int nodeSkipOnValueField;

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
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string TypeName {
        get {
            return this.typeNameField;
        }
        set {
            this.typeNameField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string NodeName {
        get {
            return this.nodeNameField;
        }
        set {
            this.nodeNameField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int NodePID {
        get {
            return this.nodePIDField;
        }
        set {
            this.nodePIDField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public ulong NodeProperties {
        get {
            return this.nodePropertiesField;
        }
        set {
            this.nodePropertiesField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public ulong NodeLoopCount {
        get {
            return this.nodeLoopCountField;
        }
        set {
            this.nodeLoopCountField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public ulong NodeData {
        get {
            return this.nodeDataField;
        }
        set {
            this.nodeDataField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int NodeID {
        get {
            return this.nodeIDField;
        }
        set {
            this.nodeIDField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string NodeCondition {
        get {
            return this.nodeConditionField;
        }
        set {
            this.nodeConditionField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string NodeBranch {
        get {
            return this.nodeBranchField;
        }
        set {
            this.nodeBranchField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string NodeRID {
        get {
            return this.nodeRIDField;
        }
        set {
            this.nodeRIDField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string NodeDescription {
        get {
            return this.nodeDescriptionField;
        }
        set {
            this.nodeDescriptionField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string NodeLoopParameterName {
        get {
            return this.nodeLoopParameterNameField;
        }
        set {
            this.nodeLoopParameterNameField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string NodeLoopParameterValue {
        get {
            return this.nodeLoopParameterValueField;
        }
        set {
            this.nodeLoopParameterValueField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string NodeSkipOnState {
        get {
            return this.nodeSkipOnStateField;
        }
        set {
            this.nodeSkipOnStateField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int NodeSkipOnValue {
        get {
            return this.nodeSkipOnValueField;
        }
        set {
            this.nodeSkipOnValueField = value;
        }
    }

    private System.Collections.Generic.List<HIVEUI_Parameters> hIVEUI_CDataTypeGroupField = new System.Collections.Generic.List<HIVEUI_Parameters>();

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("HIVEUI_CDataTypeGroup", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public System.Collections.Generic.List<HIVEUI_Parameters> HIVEUI_CDataTypeGroup {
        get {
            return this.hIVEUI_CDataTypeGroupField;
        }
        set {
            this.hIVEUI_CDataTypeGroupField = value;
        }
    }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class HIVEUI_ParamDetails {
    
    private int objectSizeField;
    
    private uint schemaField;
    
    private string dataNameField;
    
    private string dataTypeField;
    
    private int dataModeField;
    
    private string dataUOMField;
    
    private long dataRIDField;
    
    private string dataDescriptionField;
    
    private int displayHintField;
    
    private string constrainsField;
    
    private string displayParentField;
    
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
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string DataName {
        get {
            return this.dataNameField;
        }
        set {
            this.dataNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string DataType {
        get {
            return this.dataTypeField;
        }
        set {
            this.dataTypeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int DataMode {
        get {
            return this.dataModeField;
        }
        set {
            this.dataModeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string DataUOM {
        get {
            return this.dataUOMField;
        }
        set {
            this.dataUOMField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public long DataRID {
        get {
            return this.dataRIDField;
        }
        set {
            this.dataRIDField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string DataDescription {
        get {
            return this.dataDescriptionField;
        }
        set {
            this.dataDescriptionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int DisplayHint {
        get {
            return this.displayHintField;
        }
        set {
            this.displayHintField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Constrains {
        get {
            return this.constrainsField;
        }
        set {
            this.constrainsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string DisplayParent {
        get {
            return this.displayParentField;
        }
        set {
            this.displayParentField = value;
        }
    }
}
}
