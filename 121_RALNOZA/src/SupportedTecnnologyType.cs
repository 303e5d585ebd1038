/// <summary>
///This specific section is a internal linker for the Technology Tree item &gt;
///</summary>
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[global::System.SerializableAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/QMSCTConfiguration.xsd")]
public class SupportedTecnnologyType {
    
    /// <summary>
    /// Mirrors the Name, ModulePath and ClassName of SupportedEngineType, but carries a list of
    /// engine entries instead of a configuration string.
    /// </summary>
    private string nameField;
    
    private string modulePathField;
    
    private string classNameField;
    
    /// <summary>
    /// With XmlElement("SupportedEngine") and no wrapper, each string maps to its own repeated
    /// SupportedEngine element directly under the technology element.
    /// </summary>
    private string[] supportedEngineField;
    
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
    [global::System.Xml.Serialization.XmlElementAttribute("SupportedEngine")]
    public string[] SupportedEngine {
        // Returns the stored array itself, so callers that change its items change this object's
        // data.
        get {
            return this.supportedEngineField;
        }
        set {
            this.supportedEngineField = value;
        }
    }
}
