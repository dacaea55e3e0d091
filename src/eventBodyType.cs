using System;
using System.Diagnostics;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class eventBodyType {
    
    private PdetailinfoType pdetailinfoField;
    
    public PdetailinfoType Pdetailinfo {
        get {
            return this.pdetailinfoField;
        }
        set {
            this.pdetailinfoField = value;
        }
    }
}
