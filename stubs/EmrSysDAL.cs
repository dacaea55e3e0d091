// Stands in for the EMR host program's data access layer: its database calls, here on
// PostgreSQL through Npgsql instead of the host's Oracle database, and the hand-over of exported
// files to the reporting system's drop folder. Only the members this module calls.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using Npgsql;

namespace ELBEREX.EmrSysDAL
{
    /// <summary>Runs SQL on the database named by the CONTAGION_DB setting.</summary>
    public static class DALUse
    {
        public static string ConnectionString
        {
            get
            {
                return Environment.GetEnvironmentVariable("CONTAGION_DB")
                    ?? "Host=127.0.0.1;Port=5432;Username=contagion;Password=contagion;Database=contagion";
            }
        }

        public static DataSet Query(string sql)
        {
            DataSet ds = new DataSet();
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(sql, conn))
            {
                adapter.Fill(ds);
            }
            return ds;
        }

        /// <summary>The first cell, or null when there is no row or it is NULL.</summary>
        public static object GetSingle(string sql)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                conn.Open();
                object value = cmd.ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }

        public static int GetCount(string sql)
        {
            return Convert.ToInt32(GetSingle(sql));
        }

        /// <summary>Rows affected.</summary>
        public static int ExecuteSql(string sql)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// Hands exported files on to the reporting system's drop folder: the CONTAGION_DROP setting,
    /// by default a folder named drop beside the program.
    /// </summary>
    public static class CopyToDal
    {
        public static string DropFolder
        {
            get
            {
                return Environment.GetEnvironmentVariable("CONTAGION_DROP")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "drop");
            }
        }

        /// <summary>Copies the file at path into the drop folder as fileName.</summary>
        public static void FileCopy(string path, string fileName)
        {
            Directory.CreateDirectory(DropFolder);
            File.Copy(path, Path.Combine(DropFolder, fileName), true);
        }

        /// <summary>Copies selectPath\patPath\fileName into the drop folder's patPath folder.</summary>
        public static void FileCopy(string selectPath, string patPath, string fileName)
        {
            string target = Path.Combine(DropFolder, patPath);
            Directory.CreateDirectory(target);
            File.Copy(Path.Combine(selectPath, patPath, fileName), Path.Combine(target, fileName), true);
        }

        /// <summary>Whether the named file (isFile) or folder is in the drop folder.</summary>
        public static bool getFile(string name, bool isFile = false)
        {
            string path = Path.Combine(DropFolder, name);
            return isFile ? File.Exists(path) : Directory.Exists(path);
        }
    }
}

namespace ELBEREX.EmrSysDAL.Dal
{
    public static class DBCustomFunctionUse
    {
        /// <summary>
        /// The SQL date expression for a date-time text read in the current culture. The two flags
        /// of the host's function are not used by this module's calls (both false).
        /// </summary>
        public static string ToDate(string text, bool option1, bool option2)
        {
            DateTime value = Convert.ToDateTime(text);
            return "timestamp '" + value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
        }
    }
}
