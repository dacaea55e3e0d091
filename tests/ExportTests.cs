/*
 * Checks the monthly export by seeding MR_FILE_INDEX and EMR_MED_REP_FILE_ELEM rows through
 * DbTest, calling get_Mr_File_Index for one visit, and reading the tab-separated .txt tables it
 * leaves under the drop folder. Rows are compared whole through Row, which pads each line with
 * empty cells to the table's width, so a moved column or changed width fails. The folder name is
 * expected to join inpNo, patient name and visit id. Answers are expected coded: "是" as "1", "否"
 * as "0", and an age such as "46" as "46岁".
 */
using System.IO;
using System.Linq;
using ELBEREX.EmrSysDAL;
using Xunit;

namespace ELBEREX.ContagionInterface.Tests
{
    public class ExportTests : DbTest
    {
        /// <summary>
        /// inpNo "1001", the name Export passes and visit 1; the visit 3 test uses 1001张三3 instead,
        /// and survey forms add an XHL prefix.
        /// </summary>
        private const string Folder = "1001张三1";

        /// <summary>
        /// inpNo and name are fixed, so two exports of visit 1 write the same folder; createDate
        /// only picks the month whose forms are exported.
        /// </summary>
        private static bool Export(string patientId, int visitId, string createDate, string fileName)
        {
            return ContagionDal.get_Mr_File_Index(patientId, visitId, "1001", "张三", createDate, fileName);
        }

        /// <summary>The rows of an exported table, each as its tab-separated line.</summary>
        private static string[] Table(string folder, string table)
        {
            // ReadAllLines throws if the table file was not written, so a missing table fails the
            // test instead of comparing as empty.
            return File.ReadAllLines(Path.Combine(CopyToDal.DropFolder, folder, table + ".txt"));
        }

        /// <summary>One line: the given cells, then empty cells up to the table's width.</summary>
        private static string Row(int width, params string[] cells)
        {
            // Row(4, "a") gives "a\t\t\t"; if more cells than width are passed, Enumerable.Repeat
            // gets a negative count and throws.
            return string.Join("\t", cells.Concat(Enumerable.Repeat("", width - cells.Length)));
        }

        [Fact]
        public void TheMonthsInfectionReportIsExportedAsTables()
        {
            // Index defaults to class ZA and file flag "2"; the third test shows that forms with
            // other values are left out.
            Index("P1", 1, "F1", "感染病例报告卡", "2026-12-05 09:00");
            Form("P1", 1, "F1", "03报告日期", "2026-12-05", "02报告人", "王护士", "04患者姓名", "张三", "06性别", "男",
                "07年龄", "46", "08入院日期", "2026-12-01", "33医院感染", "是", "84手术情况", "是", "20手术名称", "阑尾切除术",
                "85手术类型1", "急诊", "22麻醉方式", "全麻", "21切口类型", "Ⅱ类（清洁污染）");

            Assert.True(Export("P1", 1, "2026-12-05", "F1"));

            // Sorting makes the check independent of GetFiles' order; a report card with a surgery
            // but no ICU or device fields is expected to give just these two tables.
            Assert.Equal(new[] { "手术情况.txt", "病人基本信息.txt" },
                Directory.GetFiles(Path.Combine(CopyToDal.DropFolder, Folder)).Select(Path.GetFileName).OrderBy(n => n));
            // Cell index 6 is the visit's rank in the month (1 here, see the third test), and the
            // age "46" is written as "46岁".
            Assert.Equal(new[] { Row(27, "2026-12-05", "", "", "2026-12-05", "王护士", "", "1", "张三", "男", "46岁", "", "2026-12-01",
                "", "1", "", "", "", "3", "", "", "", "", "1") }, Table(Folder, "病人基本信息"));
            Assert.Equal(new[] { Row(11, "阑尾切除术", "1", "", "", "", "1", "2", "", "0") }, Table(Folder, "手术情况"));
        }

        [Fact]
        public void ASurveyFormIsExportedIntoItsXhlFolder()
        {
            // This topic makes the export go to XHL1001张三1 rather than to the folder of the report
            // card.
            Index("P1", 1, "S1", "医院感染横断面调查个案登记表", "2026-12-06 09:00");
            Form("P1", 1, "S1", "01调查表时间", "2026-12-06 09:00", "04患者姓名", "张三", "07年龄", "46", "01是否医院感染", "是",
                "01感染部位", "下呼吸道", "01病原体", "肺炎克雷伯菌", "09入院主要诊断", "急性阑尾炎", "37诊断编码1", "K35");

            Assert.True(Export("P1", 1, "2026-12-06", "S1"));

            // The survey time "2026-12-06 09:00" is expected as "2026-12-06", its date part only.
            Assert.Equal(new[] { Row(25, "2026-12-06", "", "", "", "", "张三", "", "46岁", "", "1") }, Table("XHL" + Folder, "病人基本信息"));
            // The infection site and the pathogen are expected as two cells of one row.
            Assert.Equal(new[] { "下呼吸道\t肺炎克雷伯菌" }, Table("XHL" + Folder, "病原学检验"));
            Assert.Equal(new[] { "K35" }, Table("XHL" + Folder, "基础疾病"));
        }

        [Fact]
        public void OnlySignedZaFormsOfTheMonthAreExportedAndTheVisitIsRankedInTheMonth()
        {
            // F1 is the only form that counts: F2 is from November, F3 has file flag "1" and F4 is
            // class ZB.
            Index("P1", 3, "F1", "感染病例报告卡", "2026-12-05 09:00");
            Form("P1", 3, "F1", "84手术情况", "是", "20手术名称", "本月手术");
            Index("P1", 3, "F2", "感染病例报告卡", "2026-11-20 09:00");
            Form("P1", 3, "F2", "84手术情况", "是", "20手术名称", "上月手术");
            Index("P1", 3, "F3", "感染病例报告卡", "2026-12-06 09:00", fileFlag: "1");
            Form("P1", 3, "F3", "84手术情况", "是", "20手术名称", "未签名手术");
            Index("P1", 3, "F4", "感染病例报告卡", "2026-12-07 09:00", mrClass: "ZB");
            Form("P1", 3, "F4", "84手术情况", "是", "20手术名称", "他类手术");
            // The ZB notes only rank visits: visits 1 and 3 have December records and visit 2 only
            // a November one, so visit 3 ranks 2; visit 5, later in the month, does not raise it.
            Index("P1", 5, "X5", "病程记录", "2026-12-10 09:00", "ZB");
            Index("P1", 1, "X1", "病程记录", "2026-12-02 09:00", "ZB");
            Index("P1", 2, "X2", "病程记录", "2026-11-15 09:00", "ZB");

            Assert.True(Export("P1", 3, "2026-12-05", "F1"));

            // A single row with only the name and the trailing "0" filled shows that the other
            // three forms' surgeries were not added.
            Assert.Equal(new[] { Row(11, "本月手术", "", "", "", "", "", "", "", "0") }, Table("1001张三3", "手术情况"));
            Assert.Equal("2", Table("1001张三3", "病人基本信息")[0].Split('\t')[6]);
        }

        [Fact]
        public void TheBaseInfoRowIsReplacedOnlyByALaterReport()
        {
            // Both patients get a form F1 reported on Dec 5, and an index entry F2 created on Dec
            // 10.
            foreach (string patientId in new[] { "P1", "P2" })
            {
                Index(patientId, 1, "F1", "感染病例报告卡", "2026-12-05 09:00");
                Form(patientId, 1, "F1", "03报告日期", "2026-12-05", "02报告人", "先报");
                Index(patientId, 1, "F2", "感染病例报告卡", "2026-12-10 09:00");
            }
            // The replacement follows the form's 03报告日期 and not the index time, which is Dec 10
            // for both: P1's F2 says Dec 10, later than F1, so it replaces; P2's says Dec 3, so F1
            // stays.
            Form("P1", 1, "F2", "03报告日期", "2026-12-10", "02报告人", "后报");
            Form("P2", 1, "F2", "03报告日期", "2026-12-03", "02报告人", "后报");

            Assert.True(Export("P1", 1, "2026-12-05", "F1"));
            // Single() also checks that there is exactly one base info row; cell 4 holds the
            // reporter.
            Assert.Equal("后报", Table(Folder, "病人基本信息").Single().Split('\t')[4]);
            Assert.True(Export("P2", 1, "2026-12-05", "F1"));
            Assert.Equal("先报", Table(Folder, "病人基本信息").Single().Split('\t')[4]);
        }

        [Fact]
        public void IcuCatheterAndVentilatorFormsEachReachTheirOwnTables()
        {
            // The export is started on I1, yet the catheter and ventilator tables from D1 and H1
            // are expected too, so the whole month's forms are read.
            Index("P1", 1, "I1", "北医三院ICU-CRBSI病人监测表格", "2026-12-02 11:00");
            Form("P1", 1, "I1", "01转入科室", "外科", "02转入ICU时间", "2026-12-02 10:00", "01导管类型", "CVC", "01部位", "锁骨下",
                "01ICU诊断", "脓毒症");
            Index("P1", 1, "D1", "留置导尿病例报告卡", "2026-12-03 09:00");
            Form("P1", 1, "D1", "13导管类型", "双腔导尿管", "12留置导尿管时间", "2026-12-03 08:00", "21存在泌尿道感染", "否");
            Index("P1", 1, "H1", "呼吸机应用病例报告卡", "2026-12-04 10:00");
            Form("P1", 1, "H1", "13呼吸机类型", "有创", "12呼吸机启用时间", "2026-12-04 09:00", "19存在下呼吸道感染", "是");

            Assert.True(Export("P1", 1, "2026-12-05", "I1"));

            Assert.Equal(new[] { Row(23, "", "", "", "2026-12-02 10:00", "", "外科") }, Table(Folder, "ICU病人基本情况"));
            Assert.Equal(new[] { Row(10, "CVC", "", "锁骨下") }, Table(Folder, "中心静脉插管情况"));
            Assert.Equal(new[] { "脓毒症" }, Table(Folder, "ICU的疾病诊断"));
            // "2026-12-03 08:00" is expected as "2026/12/3", a date with no time and no zero
            // padding, and "否" as "0".
            Assert.Equal(new[] { Row(8, "双腔导尿管", "2026/12/3", "", "", "", "0") }, Table(Folder, "导尿管使用情况"));
            // "是" is expected as "1", followed by a "局部症状" cell that the form did not fill.
            Assert.Equal(new[] { Row(8, "有创", "2026/12/4", "", "", "", "1", "局部症状") }, Table(Folder, "呼吸机使用情况"));
        }

        [Fact]
        public void AMonthWithoutFormsGivesFalseAndNoFolder()
        {
            Index("P1", 1, "F1", "感染病例报告卡", "2026-11-20 09:00");
            Form("P1", 1, "F1", "03报告日期", "2026-11-20");

            // With only a November form, false is expected and no patient folder is created.
            Assert.False(Export("P1", 1, "2026-12-05", "F1"));
            Assert.False(Directory.Exists(Path.Combine(CopyToDal.DropFolder, Folder)));
        }

        [Fact]
        public void BlankDateTemplatesLeaveTheDevicesDatesEmpty()
        {
            Index("P1", 1, "D1", "留置导尿病例报告卡", "2026-12-03 09:00");
            // Placeholder dates with full-width or ASCII spaces around 年月日 must count as blank:
            // the date cells stay empty and the export still succeeds.
            Form("P1", 1, "D1", "13导管类型", "双腔导尿管", "12留置导尿管时间", "　　年　月  日  时");
            Index("P1", 1, "H1", "呼吸机应用病例报告卡", "2026-12-04 10:00");
            Form("P1", 1, "H1", "13呼吸机类型", "有创", "21感染日期", "    年  月  日");

            Assert.True(Export("P1", 1, "2026-12-05", "D1"));

            Assert.Equal(new[] { Row(8, "双腔导尿管") }, Table(Folder, "导尿管使用情况"));
            Assert.Equal(new[] { Row(8, "有创") }, Table(Folder, "呼吸机使用情况"));
        }

        [Fact]
        public void EachCentralCatheterCarriesItsOwnSymptom()
        {
            Index("P1", 1, "I1", "北医三院ICU-CRBSI病人监测表格", "2026-12-02 11:00");
            Form("P1", 1, "I1", "01导管类型", "CVC", "01感染症状", "发热", "02导管类型", "PICC", "02感染症状", "寒战",
                "03导管类型", "PORT", "03感染症状", "红肿");

            Assert.True(Export("P1", 1, "2026-12-05", "I1"));

            // Each catheter prefix 01, 02, 03 gives its own row, with the symptom of the same
            // prefix in cell index 8.
            Assert.Equal(new[] { Row(10, "CVC", "", "", "", "", "", "", "", "发热"), Row(10, "PICC", "", "", "", "", "", "", "", "寒战"),
                Row(10, "PORT", "", "", "", "", "", "", "", "红肿") }, Table(Folder, "中心静脉插管情况"));
        }

        [Fact]
        public void AFilledVentilatorDiagnosisAndIcuSpecimenReachTheirTables()
        {
            Index("P1", 1, "I1", "北医三院ICU-CRBSI病人监测表格", "2026-12-02 11:00");
            // Specimen 1's type and site go to the specimen table, and its pathogen goes to the
            // pathogen table, which repeats the specimen type.
            Form("P1", 1, "I1", "45标本1", "血", "46标本1感染部位", "血流", "50标本1病原体1", "金黄色葡萄球菌");
            Index("P1", 1, "H1", "呼吸机应用病例报告卡", "2026-12-04 10:00");
            Form("P1", 1, "H1", "09入院主要诊断", "肺炎", "37诊断编码1", "J18");

            Assert.True(Export("P1", 1, "2026-12-05", "I1"));

            Assert.Equal(new[] { Row(7, "血", "血流") }, Table(Folder, "检测标本详细情况"));
            Assert.Equal(new[] { Row(4, "血", "", "金黄色葡萄球菌") }, Table(Folder, "标本检测出的病原体详细情况"));
            // A diagnosis code from the ventilator form is expected in 基础疾病, next to the ICU
            // tables of the same month.
            Assert.Equal(new[] { "J18" }, Table(Folder, "基础疾病"));
        }
    }
}
