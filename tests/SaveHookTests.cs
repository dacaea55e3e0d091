/*
 * Checks the two save hooks by filling a pad the way the host does, calling OnCommitting with a
 * monitor code and file number, and reading OPERATION_RECORD back. The constructor makes P1, visit
 * 1, inpatient number 1001 the current patient and gives P1 an admission time in PATS_IN_HOSPITAL;
 * the hooks are expected to copy both into the row. Rows are keyed by file number, and a visit's
 * operations are numbered from 1. Only monitor code C15 writes rows, and an empty operation name
 * makes ContagionCommit return false.
 */
using System;
using System.Data;
using ELBEREX.EMREdit;
using ELBEREX.EmrSysCom;
using ELBEREX.EmrSysDAL;
using Xunit;

namespace ELBEREX.ContagionInterface.Tests
{
    public class SaveHookTests : DbTest
    {
        public SaveHookTests()
        {
            EmrSysPubVar.SetCurPatient("P1", 1, "1001");
            Exec("insert into PATS_IN_HOSPITAL values ('P1', 1, @p0)", new DateTime(2026, 12, 1, 8, 30, 0));
        }

        /// <summary>Saves a note the way the host does: the pad's fields, then the hook.</summary>
        private static bool Save(IEmrPadCommit hook, string monitorCode, int fileNo, params string[] fieldsAndTexts)
        {
            // Field names and texts come in pairs; an odd count throws IndexOutOfRangeException on
            // the missing text.
            UCEMRPad30 pad = new UCEMRPad30();
            for (int i = 0; i < fieldsAndTexts.Length; i += 2)
                pad.SetFieldText(fieldsAndTexts[i], fieldsAndTexts[i + 1]);
            PadCommittingEventArgs args = new PadCommittingEventArgs();
            args.FileInfo = new EmrFileInfo { monitor_code = monitorCode, file_no = fileNo };
            return hook.OnCommitting(pad, args);
        }

        private static DataRowCollection Operations()
        {
            // Sorting by OPERATION_NO makes rows[0] the visit's first operation.
            return DALUse.Query("select FILE_NO, OPERATION_NO, OPERATION_NAME, OPERATION_CUT, ADMISSION_DATE_TIME, INP_NO " +
                "from OPERATION_RECORD order by OPERATION_NO").Tables[0].Rows;
        }

        [Fact]
        public void OperationsOfAVisitAreNumberedFromOneWithTheAdmissionTime()
        {
            Assert.True(Save(new ContagionCommit(), "C15", 11, "01手术名称", "阑尾切除术", "01手术切口", "Ⅱ"));
            // A second file of the same visit gets OPERATION_NO 2, and " 胆囊切除术 " is expected
            // trimmed.
            Assert.True(Save(new ContagionCommit(), "C15", 12, "01手术名称", " 胆囊切除术 ", "01手术切口", "Ⅰ"));

            DataRowCollection rows = Operations();
            Assert.Equal(2, rows.Count);
            Assert.Equal(new object[] { 11, 1, "阑尾切除术", "Ⅱ", new DateTime(2026, 12, 1, 8, 30, 0), "1001" }, rows[0].ItemArray);
            Assert.Equal(new object[] { 12, 2, "胆囊切除术", "Ⅰ", new DateTime(2026, 12, 1, 8, 30, 0), "1001" }, rows[1].ItemArray);
        }

        [Fact]
        public void ADischargedPatientsOperationIsStoredWithoutAnAdmissionTime()
        {
            // P2 has no PATS_IN_HOSPITAL row, so the admission time is expected as NULL, while the
            // inpatient number 1002 still comes from the current patient.
            EmrSysPubVar.SetCurPatient("P2", 1, "1002");

            Assert.True(Save(new ContagionCommit(), "C15", 11, "01手术名称", "阑尾切除术", "01手术切口", "Ⅱ"));

            Assert.Equal(new object[] { 11, 1, "阑尾切除术", "Ⅱ", DBNull.Value, "1002" }, Operations()[0].ItemArray);
        }

        [Fact]
        public void SavingTheSameFileAgainUpdatesItsRow()
        {
            Assert.True(Save(new ContagionCommit(), "C15", 11, "01手术名称", "阑尾切除术", "01手术切口", "Ⅱ"));
            // The same file number 11 updates the existing row: the count stays 1 and operation
            // number 1 is kept.
            Assert.True(Save(new ContagionCommit(), "C15", 11, "01手术名称", "胃大部切除术", "01手术切口", "Ⅲ"));

            DataRowCollection rows = Operations();
            Assert.Equal(1, rows.Count);
            Assert.Equal(new object[] { 11, 1, "胃大部切除术", "Ⅲ" }, new[] { rows[0][0], rows[0][1], rows[0][2], rows[0][3] });
        }

        [Fact]
        public void IncisionHookStoresTheClassWithoutItsBrackets()
        {
            // "[II]" is stored as "II", and the name is "" because this pad has no name field.
            Assert.True(Save(new ContaiongCutMit(), "C15", 11, "01手术切口", "[II]"));

            DataRowCollection rows = Operations();
            Assert.Equal(1, rows.Count);
            Assert.Equal(new object[] { 11, 1, "", "II" }, new[] { rows[0][0], rows[0][1], rows[0][2], rows[0][3] });
        }

        [Fact]
        public void OtherDocumentTypesWriteNothing()
        {
            // Under C14, ContagionCommit returns false while ContaiongCutMit returns true, yet
            // neither of them writes a row.
            Assert.False(Save(new ContagionCommit(), "C14", 11, "01手术名称", "阑尾切除术", "01手术切口", "Ⅱ"));
            Assert.True(Save(new ContaiongCutMit(), "C14", 11, "01手术切口", "[II]"));

            Assert.Equal(0, Operations().Count);
        }

        [Fact]
        public void AnEmptyOperationNameWritesNothing()
        {
            // A name of spaces only counts as empty after trimming: false is returned and no row
            // is written.
            Assert.False(Save(new ContagionCommit(), "C15", 11, "01手术名称", "  ", "01手术切口", "Ⅱ"));

            Assert.Equal(0, Operations().Count);
        }
    }
}
