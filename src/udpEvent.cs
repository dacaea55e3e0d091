using System;
using System.Diagnostics;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public partial class udpEvent {
    
    private eventBodyType eventBodyField;
    
    public eventBodyType eventBody {
        get {
            return this.eventBodyField;
        }
        set {
            this.eventBodyField = value;
        }
    }
}
