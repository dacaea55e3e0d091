using System;
using System.IO;
using ELBEREX.EmrSysDAL;
using Npgsql;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ELBEREX.ContagionInterface.Tests
{
    /// <summary>
    /// Each test starts on an emptied database (CONTAGION_TEST_DB, or contagion_test on the server of
    /// CONTAGION_DB) and an empty drop folder, and puts in the rows it needs.
    /// </summary>
    public abstract class DbTest
    {
        private const string AllTables = "EMR_MED_REP_FILE_ELEM, MR_FILE_INDEX, OPERATION_RECORD, PATS_IN_HOSPITAL, " +
            "PAT_VISIT, PAT_MASTER_INDEX, DEPT_DICT, dict_baseinfo, dict_area, dict_disease, dict_h1n1info, dict_szkb, dict_hasinfo";

        protected DbTest()
        {
            Environment.SetEnvironmentVariable("CONTAGION_DB", Environment.GetEnvironmentVariable("CONTAGION_TEST_DB")
                ?? new NpgsqlConnectionStringBuilder(DALUse.ConnectionString) { Database = "contagion_test" }.ConnectionString);
            Exec("truncate " + AllTables);
            if (Directory.Exists(CopyToDal.DropFolder))
                Directory.Delete(CopyToDal.DropFolder, true);
        }

        /// <summary>Runs SQL whose values are @p0, @p1, ... in order.</summary>
        protected static void Exec(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(DALUse.ConnectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, values[i]);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The saved fields of one form: element names and texts in turn.</summary>
        protected static void Form(string patientId, int visitId, string fileName, params string[] namesAndTexts)
        {
            for (int i = 0; i < namesAndTexts.Length; i += 2)
                Exec("insert into EMR_MED_REP_FILE_ELEM values (@p0, @p1, @p2, @p3, @p4, @p5)",
                    patientId, visitId, fileName, i / 2 + 1, namesAndTexts[i], namesAndTexts[i + 1]);
        }

        protected static void Index(string patientId, int visitId, string fileName, string topic, string created,
            string mrClass = "ZA", string fileFlag = "2")
        {
            Exec("insert into MR_FILE_INDEX values (@p0, @p1, @p2, 'MR', @p3, @p4, @p5, @p6)",
                patientId, visitId, fileName, topic, DateTime.Parse(created), mrClass, fileFlag);
        }

        /// <summary>A code list entry: dict_* table, list name, description and code.</summary>
        protected static void Dict(string table, string name, string desc, string code)
        {
            Exec("insert into " + table + " values (@p0, @p1, @p2)", name, desc, code);
        }
    }
}
