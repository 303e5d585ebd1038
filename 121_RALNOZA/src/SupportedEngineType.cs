/// <summary>
///This specific section is a internal linker for the Engine Tree item &gt;
///</summary>
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[global::System.SerializableAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/QMSCTConfiguration.xsd")]
public class SupportedEngineType {
    
    /// <summary>
    /// Null until set. XmlSerializer uses the property name, Name, as the element name and omits
    /// the element while the value is null.
    /// </summary>
    private string nameField;
    
    /// <summary>
    /// Stored as read, with no check that the path exists; this class only carries the string.
    /// </summary>
    private string modulePathField;
    
    /// <summary>
    /// Paired with ModulePath in the XML. Like it, it is kept as text and not resolved here.
    /// </summary>
    private string classNameField;
    
    /// <summary>
    /// Passed through as one opaque string; nothing in this class parses it.
    /// </summary>
    private string engineConfigurationStringField;
    
    /// <remarks/>
    public string Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
    
    /// <remarks/>
    public string ModulePath {
        get {
            return this.modulePathField;
        }
        set {
            this.modulePathField = value;
        }
    }
    
    /// <remarks/>
    public string ClassName {
        get {
            return this.classNameField;
        }
        set {
            this.classNameField = value;
        }
    }
    
    /// <remarks/>
    public string EngineConfigurationString {
        get {
            return this.engineConfigurationStringField;
        }
        set {
            this.engineConfigurationStringField = value;
        }
    }
}
