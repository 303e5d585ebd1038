/// <summary>
///This specific section is a internal linker for the each logical name on UI &gt;
///</summary>
[global::System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.1")]
[global::System.SerializableAttribute()]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/StaionConfig.xsd")]
[global::System.Diagnostics.DebuggerStepThrough()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
public class PortDataType {
    
    /// <summary>
    /// Stays 0 when no COMPortAtStart element is read. The number is stored as given, with no range
    /// check.
    /// </summary>
    private int cOMPortAtStartField;
    
    /// <summary>
    /// Holds a second port number alongside COMPortAtStart. It also defaults to 0 and is not
    /// checked.
    /// </summary>
    private int cOMPortAfterPowerCycleField;
    
    /// <summary>
    /// Null until set. No attribute renames it, so XmlSerializer reads and writes it as a
    /// USBPhysicalAddress element.
    /// </summary>
    private string uSBPhysicalAddressField;
    
    /// <summary>
    /// Null until set. While it is null, the element is left out of the serialized XML rather than
    /// written empty.
    /// </summary>
    private string panelSpecificGVField;
    
    /// <remarks/>
    public int COMPortAtStart {
        get {
            return this.cOMPortAtStartField;
        }
        set {
            this.cOMPortAtStartField = value;
        }
    }
    
    /// <remarks/>
    public int COMPortAfterPowerCycle {
        get {
            return this.cOMPortAfterPowerCycleField;
        }
        set {
            this.cOMPortAfterPowerCycleField = value;
        }
    }
    
    /// <remarks/>
    public string USBPhysicalAddress {
        get {
            return this.uSBPhysicalAddressField;
        }
        set {
            this.uSBPhysicalAddressField = value;
        }
    }
    
    /// <remarks/>
    public string PanelSpecificGV {
        get {
            return this.panelSpecificGVField;
        }
        set {
            this.panelSpecificGVField = value;
        }
    }
}
