using System;
using System.Diagnostics;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class PdetailinfoType {
    
    private string economylevelField;

    private string arrField;

    private string pregnanttimesField;

    private string givebirthtimesField;

    private string abortiontimesField;

    private string mensestimeField;

    private string deliverytimeField;

    private string temparrField;

    private string deliveryarrField;

    private string deliverytypeField;

    private string rebirthField;

    private string accoucherField;

    private string inspectField;

    private string resultCountyField;

    private string resultCityField;

    private string mainfactorcouField;

    private string firchekweekField;

    private string checknumField;

    private string mainfactorcitField;

    private string deadtimeField;

    private string cardcode2Field;

    private string diseaseId1Field;

    private System.DateTime startDateField;

    private System.DateTime diagnosedateField;

    private string contactflagField;

    private string casetypeField;

    private string fathernameField;

    private string mothernameField;

    private string treatbeforeField;

    private string registersField;

    private string plansField;

    private string edulevelField;

    private string informantaddrField;

    private string informanttelField;

    private string deathreasonField;

    private string investigatorField;

    private string investigatedField;

    private string personalTypeField;

    private string infocardnumField;

    private string provecardnumField;

    private string inoculatenumberField;

    private string dtCreateField;

    private string dtUpdateField;

    private string useridCreateField;

    private string useridUpdateField;

    private string ddCollectTypeField;

    private string flagField;

    private string fieldPkField;

    private string ddIsSortingField;

    private string zonecodeField;

    private string orgcodeField;

    private string note1Field;

    private string note2Field;

    private string doctorField;

    private string statusField;

    private System.DateTime filldateField;

    private string cardcode1Field;

    private string regVillageField;

    private string addrVillageField;

    private string deadzoneField;

    private string womanTypeField;

    private string folktelField;

    private string folkaddrField;

    private string aCauseField;

    private string aIcd10Field;

    private string aScopetimeField;

    private string aScopetimeunitField;

    private string bCauseField;

    private string bIcd10Field;

    private string bScopetimeField;

    private string bScopetimeunitField;

    private string cCauseField;

    private string cIcd10Field;

    private string cScopetimeField;

    private string cScopetimeunitField;

    private string dCauseField;

    private string dIcd10Field;

    private string dScopetimeField;

    private string dScopetimeunitField;

    private string other1CauseField;

    private string other1Icd10Field;

    private string basecauseField;

    private string bsicd10Field;

    private string dorglevelField;

    private string diagnosebyField;

    private string hospitalnoField;

    private string symptomField;

    private string informantField;

    private string relationshipField;

    private string casetype2Field;

    private string datasourceField;

    private string illStateField;

    private string sfHospitalField;

    private string sfCureField;

    private string enterCountryField;

    private string outHospitalDateField;

    private System.DateTime inHospitalDateField;

    private string cureDateField;

    private string inHospitalField;

    private string labResultField;

    private System.DateTime dtDiagnoseField;

    private string sinfectField;

    private string injectcountField;

    private string sampleoriginField;

    private string infectrouteField;

    private string srcothersField;

    private string intouchhisField;

    private string touothersField;

    private string infecothersField;

    private string nonwebcountField;

    private string smcountField;

    private string labconclusionField;

    private string affirmmasdateField;

    private string affirmmasorgField;

    private string venerealhistoryField;

    private string diseaseCauseField;

    private string diagnosedField;

    private string idLapsetoStateField;

    private string bingliField;

    private string execuvisitnumField;

    private string lastExecuvisitTimeField;

    private string lastXycdzssField;

    private string lastXycdzszField;

    private string lastKfxtcdzField;

    private string lastChxtcdzField;

    private string fieldPkFkField;

    private string anamnesisField;

    private string mainSyndromeField;

    private string exposureFactorField;

    private string abnormityFactorField;

    private string virusIsolationField;

    private string antigenField;

    private string testTimeField;

    private string testMethodField;

    private string testUnitField;

    private string deatharrField;

    private PbaseinfoType pbaseinfoField;

    public PdetailinfoType() {
        this.ddCollectTypeField = "-1";
        this.flagField = "-1";
        this.ddIsSortingField = "2";
        this.statusField = "0";
        this.datasourceField = "11";
    }
    
    public string economylevel {
        get {
            return this.economylevelField;
        }
        set {
            this.economylevelField = value;
        }
    }
    
    public string arr {
        get {
            return this.arrField;
        }
        set {
            this.arrField = value;
        }
    }
    
    public string pregnanttimes {
        get {
            return this.pregnanttimesField;
        }
        set {
            this.pregnanttimesField = value;
        }
    }
    
    public string givebirthtimes {
        get {
            return this.givebirthtimesField;
        }
        set {
            this.givebirthtimesField = value;
        }
    }
    
    public string abortiontimes {
        get {
            return this.abortiontimesField;
        }
        set {
            this.abortiontimesField = value;
        }
    }
    
    public string mensestime {
        get {
            return this.mensestimeField;
        }
        set {
            this.mensestimeField = value;
        }
    }
    
    public string deliverytime {
        get {
            return this.deliverytimeField;
        }
        set {
            this.deliverytimeField = value;
        }
    }
    
    public string temparr {
        get {
            return this.temparrField;
        }
        set {
            this.temparrField = value;
        }
    }
    
    public string deliveryarr {
        get {
            return this.deliveryarrField;
        }
        set {
            this.deliveryarrField = value;
        }
    }
    
    public string deliverytype {
        get {
            return this.deliverytypeField;
        }
        set {
            this.deliverytypeField = value;
        }
    }
    
    public string rebirth {
        get {
            return this.rebirthField;
        }
        set {
            this.rebirthField = value;
        }
    }
    
    public string accoucher {
        get {
            return this.accoucherField;
        }
        set {
            this.accoucherField = value;
        }
    }
    
    public string inspect {
        get {
            return this.inspectField;
        }
        set {
            this.inspectField = value;
        }
    }
    
    public string resultCounty {
        get {
            return this.resultCountyField;
        }
        set {
            this.resultCountyField = value;
        }
    }
    
    public string resultCity {
        get {
            return this.resultCityField;
        }
        set {
            this.resultCityField = value;
        }
    }
    
    public string mainfactorcou {
        get {
            return this.mainfactorcouField;
        }
        set {
            this.mainfactorcouField = value;
        }
    }
    
    public string firchekweek {
        get {
            return this.firchekweekField;
        }
        set {
            this.firchekweekField = value;
        }
    }
    
    public string checknum {
        get {
            return this.checknumField;
        }
        set {
            this.checknumField = value;
        }
    }
    
    public string mainfactorcit {
        get {
            return this.mainfactorcitField;
        }
        set {
            this.mainfactorcitField = value;
        }
    }
    
    public string deadtime {
        get {
            return this.deadtimeField;
        }
        set {
            this.deadtimeField = value;
        }
    }
    
    public string cardcode2 {
        get {
            return this.cardcode2Field;
        }
        set {
            this.cardcode2Field = value;
        }
    }
    
    public string diseaseId1 {
        get {
            return this.diseaseId1Field;
        }
        set {
            this.diseaseId1Field = value;
        }
    }
    
    public System.DateTime startDate {
        get {
            return this.startDateField;
        }
        set {
            this.startDateField = value;
        }
    }
    
    public System.DateTime diagnosedate {
        get {
            return this.diagnosedateField;
        }
        set {
            this.diagnosedateField = value;
        }
    }
    
    public string contactflag {
        get {
            return this.contactflagField;
        }
        set {
            this.contactflagField = value;
        }
    }
    
    public string casetype {
        get {
            return this.casetypeField;
        }
        set {
            this.casetypeField = value;
        }
    }
    
    public string fathername {
        get {
            return this.fathernameField;
        }
        set {
            this.fathernameField = value;
        }
    }
    
    public string mothername {
        get {
            return this.mothernameField;
        }
        set {
            this.mothernameField = value;
        }
    }
    
    public string treatbefore {
        get {
            return this.treatbeforeField;
        }
        set {
            this.treatbeforeField = value;
        }
    }
    
    public string registers {
        get {
            return this.registersField;
        }
        set {
            this.registersField = value;
        }
    }
    
    public string plans {
        get {
            return this.plansField;
        }
        set {
            this.plansField = value;
        }
    }
    
    public string edulevel {
        get {
            return this.edulevelField;
        }
        set {
            this.edulevelField = value;
        }
    }
    
    public string informantaddr {
        get {
            return this.informantaddrField;
        }
        set {
            this.informantaddrField = value;
        }
    }
    
    public string informanttel {
        get {
            return this.informanttelField;
        }
        set {
            this.informanttelField = value;
        }
    }
    
    public string deathreason {
        get {
            return this.deathreasonField;
        }
        set {
            this.deathreasonField = value;
        }
    }
    
    public string investigator {
        get {
            return this.investigatorField;
        }
        set {
            this.investigatorField = value;
        }
    }
    
    public string investigated {
        get {
            return this.investigatedField;
        }
        set {
            this.investigatedField = value;
        }
    }
    
    public string personalType {
        get {
            return this.personalTypeField;
        }
        set {
            this.personalTypeField = value;
        }
    }
    
    public string infocardnum {
        get {
            return this.infocardnumField;
        }
        set {
            this.infocardnumField = value;
        }
    }
    
    public string provecardnum {
        get {
            return this.provecardnumField;
        }
        set {
            this.provecardnumField = value;
        }
    }
    
    public string inoculatenumber {
        get {
            return this.inoculatenumberField;
        }
        set {
            this.inoculatenumberField = value;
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
    
    public string ddIsSorting {
        get {
            return this.ddIsSortingField;
        }
        set {
            this.ddIsSortingField = value;
        }
    }
    
    public string zonecode {
        get {
            return this.zonecodeField;
        }
        set {
            this.zonecodeField = value;
        }
    }
    
    public string orgcode {
        get {
            return this.orgcodeField;
        }
        set {
            this.orgcodeField = value;
        }
    }
    
    public string note1 {
        get {
            return this.note1Field;
        }
        set {
            this.note1Field = value;
        }
    }
    
    public string note2 {
        get {
            return this.note2Field;
        }
        set {
            this.note2Field = value;
        }
    }
    
    public string doctor {
        get {
            return this.doctorField;
        }
        set {
            this.doctorField = value;
        }
    }
    
    public string status {
        get {
            return this.statusField;
        }
        set {
            this.statusField = value;
        }
    }
    
    public System.DateTime filldate {
        get {
            return this.filldateField;
        }
        set {
            this.filldateField = value;
        }
    }
    
    public string cardcode1 {
        get {
            return this.cardcode1Field;
        }
        set {
            this.cardcode1Field = value;
        }
    }
    
    public string regVillage {
        get {
            return this.regVillageField;
        }
        set {
            this.regVillageField = value;
        }
    }
    
    public string addrVillage {
        get {
            return this.addrVillageField;
        }
        set {
            this.addrVillageField = value;
        }
    }
    
    public string deadzone {
        get {
            return this.deadzoneField;
        }
        set {
            this.deadzoneField = value;
        }
    }
    
    public string womanType {
        get {
            return this.womanTypeField;
        }
        set {
            this.womanTypeField = value;
        }
    }
    
    public string folktel {
        get {
            return this.folktelField;
        }
        set {
            this.folktelField = value;
        }
    }
    
    public string folkaddr {
        get {
            return this.folkaddrField;
        }
        set {
            this.folkaddrField = value;
        }
    }
    
    public string aCause {
        get {
            return this.aCauseField;
        }
        set {
            this.aCauseField = value;
        }
    }
    
    public string aIcd10 {
        get {
            return this.aIcd10Field;
        }
        set {
            this.aIcd10Field = value;
        }
    }
    
    public string aScopetime {
        get {
            return this.aScopetimeField;
        }
        set {
            this.aScopetimeField = value;
        }
    }
    
    public string aScopetimeunit {
        get {
            return this.aScopetimeunitField;
        }
        set {
            this.aScopetimeunitField = value;
        }
    }
    
    public string bCause {
        get {
            return this.bCauseField;
        }
        set {
            this.bCauseField = value;
        }
    }
    
    public string bIcd10 {
        get {
            return this.bIcd10Field;
        }
        set {
            this.bIcd10Field = value;
        }
    }
    
    public string bScopetime {
        get {
            return this.bScopetimeField;
        }
        set {
            this.bScopetimeField = value;
        }
    }
    
    public string bScopetimeunit {
        get {
            return this.bScopetimeunitField;
        }
        set {
            this.bScopetimeunitField = value;
        }
    }
    
    public string cCause {
        get {
            return this.cCauseField;
        }
        set {
            this.cCauseField = value;
        }
    }
    
    public string cIcd10 {
        get {
            return this.cIcd10Field;
        }
        set {
            this.cIcd10Field = value;
        }
    }
    
    public string cScopetime {
        get {
            return this.cScopetimeField;
        }
        set {
            this.cScopetimeField = value;
        }
    }
    
    public string cScopetimeunit {
        get {
            return this.cScopetimeunitField;
        }
        set {
            this.cScopetimeunitField = value;
        }
    }
    
    public string dCause {
        get {
            return this.dCauseField;
        }
        set {
            this.dCauseField = value;
        }
    }
    
    public string dIcd10 {
        get {
            return this.dIcd10Field;
        }
        set {
            this.dIcd10Field = value;
        }
    }
    
    public string dScopetime {
        get {
            return this.dScopetimeField;
        }
        set {
            this.dScopetimeField = value;
        }
    }
    
    public string dScopetimeunit {
        get {
            return this.dScopetimeunitField;
        }
        set {
            this.dScopetimeunitField = value;
        }
    }
    
    public string other1Cause {
        get {
            return this.other1CauseField;
        }
        set {
            this.other1CauseField = value;
        }
    }
    
    public string other1Icd10 {
        get {
            return this.other1Icd10Field;
        }
        set {
            this.other1Icd10Field = value;
        }
    }
    
    public string basecause {
        get {
            return this.basecauseField;
        }
        set {
            this.basecauseField = value;
        }
    }
    
    public string bsicd10 {
        get {
            return this.bsicd10Field;
        }
        set {
            this.bsicd10Field = value;
        }
    }
    
    public string dorglevel {
        get {
            return this.dorglevelField;
        }
        set {
            this.dorglevelField = value;
        }
    }
    
    public string diagnoseby {
        get {
            return this.diagnosebyField;
        }
        set {
            this.diagnosebyField = value;
        }
    }
    
    public string hospitalno {
        get {
            return this.hospitalnoField;
        }
        set {
            this.hospitalnoField = value;
        }
    }
    
    public string symptom {
        get {
            return this.symptomField;
        }
        set {
            this.symptomField = value;
        }
    }
    
    public string informant {
        get {
            return this.informantField;
        }
        set {
            this.informantField = value;
        }
    }
    
    public string relationship {
        get {
            return this.relationshipField;
        }
        set {
            this.relationshipField = value;
        }
    }
    
    public string casetype2 {
        get {
            return this.casetype2Field;
        }
        set {
            this.casetype2Field = value;
        }
    }
    
    public string datasource {
        get {
            return this.datasourceField;
        }
        set {
            this.datasourceField = value;
        }
    }
    
    public string illState {
        get {
            return this.illStateField;
        }
        set {
            this.illStateField = value;
        }
    }
    
    public string sfHospital {
        get {
            return this.sfHospitalField;
        }
        set {
            this.sfHospitalField = value;
        }
    }
    
    public string sfCure {
        get {
            return this.sfCureField;
        }
        set {
            this.sfCureField = value;
        }
    }
    
    public string enterCountry {
        get {
            return this.enterCountryField;
        }
        set {
            this.enterCountryField = value;
        }
    }
    
    public string outHospitalDate {
        get {
            return this.outHospitalDateField;
        }
        set {
            this.outHospitalDateField = value;
        }
    }
    
    public System.DateTime inHospitalDate {
        get {
            return this.inHospitalDateField;
        }
        set {
            this.inHospitalDateField = value;
        }
    }
    
    public string cureDate {
        get {
            return this.cureDateField;
        }
        set {
            this.cureDateField = value;
        }
    }
    
    public string inHospital {
        get {
            return this.inHospitalField;
        }
        set {
            this.inHospitalField = value;
        }
    }
    
    public string labResult {
        get {
            return this.labResultField;
        }
        set {
            this.labResultField = value;
        }
    }
    
    public System.DateTime dtDiagnose {
        get {
            return this.dtDiagnoseField;
        }
        set {
            this.dtDiagnoseField = value;
        }
    }
    
    public string sinfect {
        get {
            return this.sinfectField;
        }
        set {
            this.sinfectField = value;
        }
    }
    
    public string injectcount {
        get {
            return this.injectcountField;
        }
        set {
            this.injectcountField = value;
        }
    }
    
    public string sampleorigin {
        get {
            return this.sampleoriginField;
        }
        set {
            this.sampleoriginField = value;
        }
    }
    
    public string infectroute {
        get {
            return this.infectrouteField;
        }
        set {
            this.infectrouteField = value;
        }
    }
    
    public string srcothers {
        get {
            return this.srcothersField;
        }
        set {
            this.srcothersField = value;
        }
    }
    
    public string intouchhis {
        get {
            return this.intouchhisField;
        }
        set {
            this.intouchhisField = value;
        }
    }
    
    public string touothers {
        get {
            return this.touothersField;
        }
        set {
            this.touothersField = value;
        }
    }
    
    public string infecothers {
        get {
            return this.infecothersField;
        }
        set {
            this.infecothersField = value;
        }
    }
    
    public string nonwebcount {
        get {
            return this.nonwebcountField;
        }
        set {
            this.nonwebcountField = value;
        }
    }
    
    public string smcount {
        get {
            return this.smcountField;
        }
        set {
            this.smcountField = value;
        }
    }
    
    public string labconclusion {
        get {
            return this.labconclusionField;
        }
        set {
            this.labconclusionField = value;
        }
    }
    
    public string affirmmasdate {
        get {
            return this.affirmmasdateField;
        }
        set {
            this.affirmmasdateField = value;
        }
    }
    
    public string affirmmasorg {
        get {
            return this.affirmmasorgField;
        }
        set {
            this.affirmmasorgField = value;
        }
    }
    
    public string venerealhistory {
        get {
            return this.venerealhistoryField;
        }
        set {
            this.venerealhistoryField = value;
        }
    }
    
    public string diseaseCause {
        get {
            return this.diseaseCauseField;
        }
        set {
            this.diseaseCauseField = value;
        }
    }
    
    public string diagnosed {
        get {
            return this.diagnosedField;
        }
        set {
            this.diagnosedField = value;
        }
    }
    
    public string idLapsetoState {
        get {
            return this.idLapsetoStateField;
        }
        set {
            this.idLapsetoStateField = value;
        }
    }
    
    public string bingli {
        get {
            return this.bingliField;
        }
        set {
            this.bingliField = value;
        }
    }
    
    public string execuvisitnum {
        get {
            return this.execuvisitnumField;
        }
        set {
            this.execuvisitnumField = value;
        }
    }
    
    public string lastExecuvisitTime {
        get {
            return this.lastExecuvisitTimeField;
        }
        set {
            this.lastExecuvisitTimeField = value;
        }
    }
    
    public string lastXycdzss {
        get {
            return this.lastXycdzssField;
        }
        set {
            this.lastXycdzssField = value;
        }
    }
    
    public string lastXycdzsz {
        get {
            return this.lastXycdzszField;
        }
        set {
            this.lastXycdzszField = value;
        }
    }
    
    public string lastKfxtcdz {
        get {
            return this.lastKfxtcdzField;
        }
        set {
            this.lastKfxtcdzField = value;
        }
    }
    
    public string lastChxtcdz {
        get {
            return this.lastChxtcdzField;
        }
        set {
            this.lastChxtcdzField = value;
        }
    }
    
    public string fieldPkFk {
        get {
            return this.fieldPkFkField;
        }
        set {
            this.fieldPkFkField = value;
        }
    }
    
    public string anamnesis {
        get {
            return this.anamnesisField;
        }
        set {
            this.anamnesisField = value;
        }
    }
    
    public string mainSyndrome {
        get {
            return this.mainSyndromeField;
        }
        set {
            this.mainSyndromeField = value;
        }
    }
    
    public string exposureFactor {
        get {
            return this.exposureFactorField;
        }
        set {
            this.exposureFactorField = value;
        }
    }
    
    public string abnormityFactor {
        get {
            return this.abnormityFactorField;
        }
        set {
            this.abnormityFactorField = value;
        }
    }
    
    public string virusIsolation {
        get {
            return this.virusIsolationField;
        }
        set {
            this.virusIsolationField = value;
        }
    }
    
    public string antigen {
        get {
            return this.antigenField;
        }
        set {
            this.antigenField = value;
        }
    }
    
    public string testTime {
        get {
            return this.testTimeField;
        }
        set {
            this.testTimeField = value;
        }
    }
    
    public string testMethod {
        get {
            return this.testMethodField;
        }
        set {
            this.testMethodField = value;
        }
    }
    
    public string testUnit {
        get {
            return this.testUnitField;
        }
        set {
            this.testUnitField = value;
        }
    }
    
    public string deatharr {
        get {
            return this.deatharrField;
        }
        set {
            this.deatharrField = value;
        }
    }
    
    public PbaseinfoType Pbaseinfo {
        get {
            return this.pbaseinfoField;
        }
        set {
            this.pbaseinfoField = value;
        }
    }
}
