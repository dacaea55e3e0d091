// Stands in for the EMR host program: its current patient, its log and its shared functions.
// Only the members this module calls.
using System;
using System.IO;
using ELBEREX.EmrSysDAL;

namespace ELBEREX.EmrSysCom
{
    /// <summary>The host's current patient.</summary>
    public static class EmrSysPubVar
    {
        private static string patientID = "";
        private static int visitID;
        private static string inpNo = "";

        /// <summary>How the host sets the current patient.</summary>
        public static void SetCurPatient(string curPatientID, int curVisitID, string curInpNo)
        {
            patientID = curPatientID;
            visitID = curVisitID;
            inpNo = curInpNo;
        }

        public static string getCurPatientID()
        {
            return patientID;
        }

        public static int getCurPatientVisitID()
        {
            return visitID;
        }

        public static string getCurPatientInpNo()
        {
            return inpNo;
        }
    }

    /// <summary>Appends errors to EmrSys.log beside the program.</summary>
    public static class Log
    {
        public static void WriteLog(Exception ex)
        {
            WriteLog(ex, null);
        }

        public static void WriteLog(Exception ex, string sql)
        {
            string text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex + Environment.NewLine;
            if (sql != null)
                text += "SQL: " + sql + Environment.NewLine;
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EmrSys.log"), text);
        }
    }

    public static class EmrSysPubFunction
    {
        /// <summary>The database server's clock.</summary>
        public static DateTime getServerNow()
        {
            return Convert.ToDateTime(DALUse.GetSingle("select localtimestamp"));
        }

        /// <summary>Age in whole years at now, as text with 岁, e.g. "35岁".</summary>
        public static string GetAge(DateTime now, DateTime birth)
        {
            int years = now.Year - birth.Year;
            if (now.Month < birth.Month || (now.Month == birth.Month && now.Day < birth.Day))
                years--;
            return years + "岁";
        }
    }
}
