/// <summary>
///This specific section is a internal linker for the message filters &gt;
///</summary>
[global::System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.1")]
[global::System.SerializableAttribute()]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/StaionConfig.xsd")]
[global::System.Diagnostics.DebuggerStepThrough()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
public class MessageFilterSetup {
    
    /// <summary>
    /// Backs LogCategories and stays null until set. The setter keeps the caller's array reference,
    /// so later edits to that array show here. On serialization, a null value becomes a nil
    /// LogCategories element, and each entry becomes a LogCategory child.
    /// </summary>
    private string[] logCategoriesField;
    
    /// <remarks/>
    [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
    [global::System.Xml.Serialization.XmlArrayItemAttribute("LogCategory", IsNullable=false)]
    public string[] LogCategories {
        get {
            return this.logCategoriesField;
        }
        set {
            this.logCategoriesField = value;
        }
    }
}
