/*
 * Checks the report card export through ContagionWSDAL.getAllData. Each test seeds a "报告卡" form
 * for visit 1, and sometimes a supplementary card of topic 传染病附卡 in class ZB. It then runs the
 * export, loads the single XML file named after the patient from the drop folder, and reads its
 * elements by name. Answers are looked up by description in the dict_* tables seeded by the
 * constructor or the test, and the code is sent. A missing element reads as null, unlike an
 * element with empty text, and the tests rely on that difference.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ELBEREX.EmrSysDAL;
using Xunit;

namespace ELBEREX.ContagionInterface.Tests
{
    public class ReportCardTests : DbTest
    {
        public ReportCardTests()
        {
            // Runs after DbTest's truncate, so every test starts with these codes and nothing
            // else.
            Dict("dict_baseinfo", "SEX", "男", "1");
            Dict("dict_disease", "DISEASE", "艾滋病", "0201");
            Dict("dict_hasinfo", "TOUCH", "注射毒品史", "1");
            Dict("dict_hasinfo", "TOUCH", "非婚异性性接触史", "2");
        }

        /// <summary>The patient's supplementary card, found by its topic.</summary>
        private static void Card(string patientId, params string[] namesAndTexts)
        {
            Index(patientId, 1, "附卡", "传染病附卡", "2026-12-03", "ZB");
            Form(patientId, 1, "附卡", namesAndTexts);
        }

        /// <summary>Exports the patient's report card and reads the XML it left in the drop folder.</summary>
        private static XElement Report(string patientId, string patientName)
        {
            Assert.True(ContagionWSDAL.getAllData(patientId, 1, "报告卡", patientName));
            // Single() fails if there are no files or more than one; files of different patients
            // in one test don't clash because the pattern starts with the patient's name.
            return XDocument.Load(Directory.GetFiles(CopyToDal.DropFolder, patientName + "*.xml").Single()).Root;
        }

        private static string Field(XElement report, string name)
        {
            // SingleOrDefault throws if an element appears twice, so duplicated fields also fail.
            XElement field = report.Descendants(name).SingleOrDefault();
            return field == null ? null : field.Value;
        }

        [Fact]
        public void ReportCardWithHivCardIsWrittenWithCodedAnswers()
        {
            Form("P1", 1, "报告卡", "01患者姓名", "张三", "03性别", "男", "01法定传染病", "艾滋病");
            // "注射毒品史" is coded through TOUCH as "1", while the count "3" in 08毒品史 is expected to
            // be passed on as it is.
            Card("P1", "001书写哪张卡", "HIV/AIDS/STD", "接触史", "注射毒品史", "08毒品史", "3");

            XElement report = Report("P1", "张三");

            Assert.Equal("张三", Field(report, "patientName"));
            Assert.Equal("1", Field(report, "sex1"));
            Assert.Equal("0201", Field(report, "diseaseId1"));
            Assert.Equal("1", Field(report, "intouchhis"));
            Assert.Equal("3", Field(report, "injectcount"));
        }

        [Fact]
        public void SeveralContactsAreCodedOneByOneAndJoined()
        {
            Form("P1", 1, "报告卡", "01患者姓名", "张三");
            // Answers separated by "、" are coded one at a time and joined with "||": "1||2".
            Card("P1", "001书写哪张卡", "HIV/AIDS/STD", "接触史", "注射毒品史、非婚异性性接触史");

            Assert.Equal("1||2", Field(Report("P1", "张三"), "intouchhis"));
        }

        [Fact]
        public void OnlyTheCardTheFormNamesIsRead()
        {
            Dict("dict_szkb", "LABRESULT", "阳性", "1");
            Dict("dict_h1n1info", "ARMOURFLOW", "确诊病例", "2");
            // All three cards carry the same answers and differ only in 001书写哪张卡: "其它" gives
            // neither field, "手足口" gives only the lab result (dict_szkb) and "H1N1" gives only the
            // case class (dict_h1n1info).
            string[] answers = { "22实验室结果", "阳性", "24病例分类", "确诊病例" };
            Form("P1", 1, "报告卡", "01患者姓名", "张三");
            Card("P1", new[] { "001书写哪张卡", "其它" }.Concat(answers).ToArray());
            Form("P2", 1, "报告卡", "01患者姓名", "李四");
            Card("P2", new[] { "001书写哪张卡", "手足口" }.Concat(answers).ToArray());
            Form("P3", 1, "报告卡", "01患者姓名", "王五");
            Card("P3", new[] { "001书写哪张卡", "H1N1" }.Concat(answers).ToArray());

            XElement other = Report("P1", "张三");
            Assert.Null(Field(other, "labResult"));
            Assert.Null(Field(other, "illState"));
            XElement hand = Report("P2", "李四");
            Assert.Equal("1", Field(hand, "labResult"));
            Assert.Null(Field(hand, "illState"));
            XElement h1n1 = Report("P3", "王五");
            Assert.Null(Field(h1n1, "labResult"));
            Assert.Equal("2", Field(h1n1, "illState"));
        }

        [Fact]
        public void AnAnswerWithNoCodeIsSentWithoutACode()
        {
            // "未说明" has no SEX row, so sex1 is expected to be present with empty text, not left
            // out as null.
            Form("P1", 1, "报告卡", "01患者姓名", "张三", "03性别", "未说明");

            XElement report = Report("P1", "张三");

            Assert.Equal("张三", Field(report, "patientName"));
            Assert.Equal("", Field(report, "sex1"));
        }

        [Fact]
        public void BlankOnsetAndDiagnosisDatesAreLeftOut()
        {
            Form("P1", 1, "报告卡", "01患者姓名", "张三", "12发病日期", "    年  月  日", "13诊断日期", "    年  月  日  时");

            XElement report = Report("P1", "张三");

            // A blank date leaves DateTime's default value, which XmlSerializer writes as
            // 0001-01-01T00:00:00.
            Assert.Equal("0001-01-01T00:00:00", Field(report, "startDate"));
            Assert.Equal("0001-01-01T00:00:00", Field(report, "diagnosedate"));
        }

        [Fact]
        public void AnotherInfectionRouteIsKeptBesideTheCodedRoute()
        {
            Dict("dict_hasinfo", "PASS", "注射毒品", "1");
            Form("P1", 1, "报告卡", "01患者姓名", "张三");
            // The route is coded through PASS as "1", and the free text of 14其它感染途径 is kept beside
            // it unchanged.
            Card("P1", "001书写哪张卡", "HIV/AIDS/STD", "13最有可能感染途径", "注射毒品", "14其它感染途径", "纹身");

            XElement report = Report("P1", "张三");

            Assert.Equal("1", Field(report, "infectroute"));
            Assert.Equal("纹身", Field(report, "infecothers"));
        }

        [Fact]
        public void TheRemarkGoesBeforeTheAddressOrStandsAlone()
        {
            Form("P1", 1, "报告卡", "01患者姓名", "张三", "10户籍地址", "北京市海淀区", "27备注", "复诊");
            Form("P2", 1, "报告卡", "01患者姓名", "李四", "27备注", "复诊");

            // The remark goes first, then a comma and the address; without an address, no comma is
            // added.
            Assert.Equal("复诊,北京市海淀区", Field(Report("P1", "张三"), "note1"));
            Assert.Equal("复诊", Field(Report("P2", "李四"), "note1"));
        }

        [Fact]
        public void TheNextPatientsReportCarriesNoneOfThePreviousValues()
        {
            Form("P1", 1, "报告卡", "01患者姓名", "张三", "02身份证号", "110101198005060011");
            Card("P1", "001书写哪张卡", "HIV/AIDS/STD", "接触史", "注射毒品史");
            Form("P2", 1, "报告卡", "01患者姓名", "李四");
            // P1 is exported first, so any value left over would reach P2's file; P3 has no form
            // at all, yet a file is still expected, just without patientName.
            Report("P1", "张三");

            XElement report = Report("P2", "李四");

            Assert.Equal("李四", Field(report, "patientName"));
            Assert.Null(Field(report, "idcardno"));
            Assert.Null(Field(report, "intouchhis"));
            Assert.Null(Field(Report("P3", "王五"), "patientName"));
        }
    }
}
