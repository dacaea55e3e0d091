using System;
using System.Diagnostics;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class PbaseinfoType {
    
    private string ddIsSortingField;

    private string patientNameField;

    private string sex1Field;

    private System.DateTime birthdayDateField;

    private string ageUnitField;

    private string ageField;

    private string idcardnoField;

    private string parentNameField;

    private string nationAidsField;

    private string nationDeadField;

    private string marriageAidsField;

    private string marriageDeadField;

    private string educationbackAidsField;

    private string educationbackDeadField;

    private string groupIdInfcardField;

    private string groupIdDeadField;

    private string unitField;

    private string telpField;

    private string placetypeField;

    private string addrcodeField;

    private string addrField;

    private string registerzonecodeField;

    private string registeraddrField;

    private string areatypeField;

    private string ifDeadField;

    private string deadDateField;

    private string cardNoField;

    private string dtCreateField;

    private string dtUpdateField;

    private string useridCreateField;

    private string useridUpdateField;

    private string ddCollectTypeField;

    private string flagField;

    private string fieldPkField;

    private string nationalityField;

    public PbaseinfoType() {
        this.ddIsSortingField = "2";
        this.ddCollectTypeField = "-1";
        this.flagField = "-1";
    }
    
    public string ddIsSorting {
        get {
            return this.ddIsSortingField;
        }
        set {
            this.ddIsSortingField = value;
        }
    }
    
    public string patientName {
        get {
            return this.patientNameField;
        }
        set {
            this.patientNameField = value;
        }
    }
    
    public string sex1 {
        get {
            return this.sex1Field;
        }
        set {
            this.sex1Field = value;
        }
    }
    
    public System.DateTime birthdayDate {
        get {
            return this.birthdayDateField;
        }
        set {
            this.birthdayDateField = value;
        }
    }
    
    public string ageUnit {
        get {
            return this.ageUnitField;
        }
        set {
            this.ageUnitField = value;
        }
    }
    
    public string age {
        get {
            return this.ageField;
        }
        set {
            this.ageField = value;
        }
    }
    
    public string idcardno {
        get {
            return this.idcardnoField;
        }
        set {
            this.idcardnoField = value;
        }
    }
    
    public string parentName {
        get {
            return this.parentNameField;
        }
        set {
            this.parentNameField = value;
        }
    }
    
    public string nationAids {
        get {
            return this.nationAidsField;
        }
        set {
            this.nationAidsField = value;
        }
    }
    
    public string nationDead {
        get {
            return this.nationDeadField;
        }
        set {
            this.nationDeadField = value;
        }
    }
    
    public string marriageAids {
        get {
            return this.marriageAidsField;
        }
        set {
            this.marriageAidsField = value;
        }
    }
    
    public string marriageDead {
        get {
            return this.marriageDeadField;
        }
        set {
            this.marriageDeadField = value;
        }
    }
    
    public string educationbackAids {
        get {
            return this.educationbackAidsField;
        }
        set {
            this.educationbackAidsField = value;
        }
    }
    
    public string educationbackDead {
        get {
            return this.educationbackDeadField;
        }
        set {
            this.educationbackDeadField = value;
        }
    }
    
    public string groupIdInfcard {
        get {
            return this.groupIdInfcardField;
        }
        set {
            this.groupIdInfcardField = value;
        }
    }
    
    public string groupIdDead {
        get {
            return this.groupIdDeadField;
        }
        set {
            this.groupIdDeadField = value;
        }
    }
    
    public string unit {
        get {
            return this.unitField;
        }
        set {
            this.unitField = value;
        }
    }
    
    public string telp {
        get {
            return this.telpField;
        }
        set {
            this.telpField = value;
        }
    }
    
    public string placetype {
        get {
            return this.placetypeField;
        }
        set {
            this.placetypeField = value;
        }
    }
    
    public string addrcode {
        get {
            return this.addrcodeField;
        }
        set {
            this.addrcodeField = value;
        }
    }
    
    public string addr {
        get {
            return this.addrField;
        }
        set {
            this.addrField = value;
        }
    }
    
    public string registerzonecode {
        get {
            return this.registerzonecodeField;
        }
        set {
            this.registerzonecodeField = value;
        }
    }
    
    public string registeraddr {
        get {
            return this.registeraddrField;
        }
        set {
            this.registeraddrField = value;
        }
    }
    
    public string areatype {
        get {
            return this.areatypeField;
        }
        set {
            this.areatypeField = value;
        }
    }
    
    public string ifDead {
        get {
            return this.ifDeadField;
        }
        set {
            this.ifDeadField = value;
        }
    }
    
    public string deadDate {
        get {
            return this.deadDateField;
        }
        set {
            this.deadDateField = value;
        }
    }
    
    public string cardNo {
        get {
            return this.cardNoField;
        }
        set {
            this.cardNoField = value;
        }
    }
    
    public string dtCreate {
        get {
            return this.dtCreateField;
        }
        set {
            this.dtCreateField = value;
        }
    }
    
    public string dtUpdate {
        get {
            return this.dtUpdateField;
        }
        set {
            this.dtUpdateField = value;
        }
    }
    
    public string useridCreate {
        get {
            return this.useridCreateField;
        }
        set {
            this.useridCreateField = value;
        }
    }
    
    public string useridUpdate {
        get {
            return this.useridUpdateField;
        }
        set {
            this.useridUpdateField = value;
        }
    }
    
    public string ddCollectType {
        get {
            return this.ddCollectTypeField;
        }
        set {
            this.ddCollectTypeField = value;
        }
    }
    
    public string flag {
        get {
            return this.flagField;
        }
        set {
            this.flagField = value;
        }
    }
    
    public string fieldPk {
        get {
            return this.fieldPkField;
        }
        set {
            this.fieldPkField = value;
        }
    }
    
    public string nationality {
        get {
            return this.nationalityField;
        }
        set {
            this.nationalityField = value;
        }
    }
}
