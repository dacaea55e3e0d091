/*
 * Writes the operation name and incision from an EMR pad document into OPERATION_RECORD when a
 * document with monitor code C15 is committed. Both commit handlers follow the same path. They
 * read fields from the pad with PadFindField and PadGetFieldText and check that the required
 * values are present. They then look for a row keyed by patient ID, visit ID and the document's
 * file number, and update it if found. Otherwise they insert a row with the next operation number
 * for the visit and the admission time from PATS_IN_HOSPITAL. Patient and visit come from
 * EmrSysPubVar's current-patient state, so they describe whichever patient is current when the
 * commit runs.
 */
using System;
using ELBEREX.EmrSysCom;
using ELBEREX.EMREdit;
using ELBEREX.EmrSysDAL;
using ELBEREX.EmrSysDAL.Dal;
using System.IO;
namespace ELBEREX.ContagionInterface
{
    /// <summary>
    /// Used in both files to put text inside SQL string literals: each single quote is doubled so
    /// the value stays within its quotes, e.g. it's becomes it''s.
    /// </summary>
    internal static class SqlValue
    {
        public static string Quote(string value)
        {
            // Null comes back unchanged, and string concatenation turns it into no text, so the
            // SQL literal becomes ''.
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }
    }

    /// <summary>
    /// Commit hook that saves both the operation name and the incision from the pad; OPERATION_CODE
    /// is written from strOpCode, which stays empty.
    /// </summary>
    public class ContagionCommit : IEmrPadCommit
    {     
        /// <summary>
        /// Does no work after the commit and only reports true.
        /// </summary>
        public bool OnCommitted(UCEMRPad30 sender,PadCommittedEventArgs args)
        {          
            return true;
        }    

        /// <summary>
        /// Runs before the pad commits and returns bSave, which becomes true only when the UPDATE
        /// or INSERT reports at least one affected row; each early exit returns false.
        /// </summary>
        public bool OnCommitting(UCEMRPad30 sender,PadCommittingEventArgs args)
        {            
          
            // Documents with any other monitor code get false here before the pad is read, whereas
            // ContaiongCutMit returns true for them.
            if (args.FileInfo.monitor_code != "C15")
                return false;
            string strOpName = "";
            // The text is read only when the field is found; a missing field leaves the name
            // empty, and the check below then returns false.
            if (sender.PadFindField("01手术名称", -1, 1, true))
            {
                strOpName = sender.PadGetFieldText(-1, -1, -1, -1, false);
            }
                            
            // A whitespace-only name counts as empty; the trimmed name is the value that gets
            // stored.
            if (strOpName.Trim() == "")
            {
                return false;
            }

            string strCutType = "";
            if (sender.PadFindField("01手术切口", -1, 1, true))
            {
                strCutType = sender.PadGetFieldText(-1, -1, -1, -1, false);
            }

            // An empty incision also stops the save, so both fields must be filled before any
            // database access happens.
            if (strCutType.Trim() == "")
            {

                return false;
            }

               
            bool bSave = false;
            // Never assigned in this method, so OPERATION_CODE is set to an empty string on both
            // update and insert.
            string strOpCode = string.Empty;
            // Declared outside the try so the catch can log the last statement that was built.
            string strSql = "";
            // Read once from the shared current-patient state and used in the key of every query
            // below.
            string curPatientID = EmrSysPubVar.getCurPatientID();
            int curVisitID = EmrSysPubVar.getCurPatientVisitID();
            try
            {
                // Patient, visit and file_no together choose between update and insert, so
                // committing the same document again overwrites its row rather than adding a
                // second one.
                strSql = "select count(*) from OPERATION_RECORD where PATIENT_ID='" + SqlValue.Quote(curPatientID) + "' and " +
                    "VISIT_ID = " + curVisitID + " and " +
                    "FILE_NO =" + args.FileInfo.file_no + "";
                if (DALUse.GetCount(strSql) > 0)
                {
                    // Only the name, code and incision change; the OPERATION_NO and admission time
                    // set at insert stay as they were.
                    strSql = "update OPERATION_RECORD set OPERATION_NAME='" + SqlValue.Quote(strOpName.Trim()) + "'," +
                             "OPERATION_CODE='" + SqlValue.Quote(strOpCode) + "'," +
                             "OPERATION_CUT='" + SqlValue.Quote(strCutType.Trim()) + "' " +
                              "WHERE PATIENT_ID='" + SqlValue.Quote(curPatientID) + "' and VISIT_ID='" + curVisitID + "' " +
                              "and FILE_NO =" + args.FileInfo.file_no + "";

                    if (DALUse.ExecuteSql(strSql) > 0)
                    {
                        bSave = true;
                    }
                }
                else
                {
                    int intOperationNo;
                    object objAdmissionDateTime;

                    // Counts rows for the whole visit, ignoring the file number, to decide whether
                    // numbering starts at 1 or continues.
                    strSql = "select COUNT(*) from OPERATION_RECORD where PATIENT_ID='" + SqlValue.Quote(curPatientID) + "' and VISIT_ID=" + curVisitID + "";
                    intOperationNo = 1;
                    if (DALUse.GetCount(strSql) > 0)
                    {
                        // Example: a visit whose rows hold OPERATION_NO 1 and 2 gets 3 for this
                        // document.
                        strSql = "select max(OPERATION_NO)+1 from OPERATION_RECORD where PATIENT_ID='" + SqlValue.Quote(curPatientID) + "' and VISIT_ID=" + curVisitID + "";
                        intOperationNo = Convert.ToInt32(DALUse.GetSingle(strSql));
                        strSql = "select ADMISSION_DATE_TIME FROM PATS_IN_HOSPITAL WHERE PATIENT_ID='"
                                   + SqlValue.Quote(EmrSysPubVar.getCurPatientID()) + "' AND VISIT_ID=" + EmrSysPubVar.getCurPatientVisitID() + "";
                        objAdmissionDateTime=DALUse.GetSingle(strSql);

                    // ToDate turns the admission time text into a date expression for the SQL;
                    // objAdmissionDateTime comes from the query just above. A patient with no row
                    // there, e.g. one already discharged, gets null.
                    strSql = "insert into OPERATION_RECORD(PATIENT_ID,VISIT_ID,INP_NO,FILE_NO,ADMISSION_DATE_TIME,OPERATION_NO,OPERATION_NAME,OPERATION_CODE,OPERATION_CUT) " +
                        "values('" + SqlValue.Quote(curPatientID) + "'," + curVisitID + ",'" + SqlValue.Quote(EmrSysPubVar.getCurPatientInpNo()) + "'," + args.FileInfo.file_no + 
                        "," + (objAdmissionDateTime == null ? "null" : DBCustomFunctionUse.ToDate(objAdmissionDateTime.ToString(),false,false)) +",'" + intOperationNo + "','" + SqlValue.Quote(strOpName.Trim()) + "','" + SqlValue.Quote(strOpCode) + "','" + SqlValue.Quote(strCutType.Trim()) + "')";
                    // Same success rule as the update: any affected row sets bSave.
                    if (DALUse.ExecuteSql(strSql) > 0) bSave = true;
                    }
                    else
                    {
                        // First operation of the visit: intOperationNo stays 1, and the same
                        // admission lookup and insert run.
                        strSql = "select ADMISSION_DATE_TIME FROM PATS_IN_HOSPITAL WHERE PATIENT_ID='"
                                     + SqlValue.Quote(EmrSysPubVar.getCurPatientID()) + "' AND VISIT_ID=" + EmrSysPubVar.getCurPatientVisitID() + "";
                        objAdmissionDateTime = DALUse.GetSingle(strSql);
                        strSql = "insert into OPERATION_RECORD(PATIENT_ID,VISIT_ID,INP_NO,FILE_NO,ADMISSION_DATE_TIME,OPERATION_NO,OPERATION_NAME,OPERATION_CODE,OPERATION_CUT) " +
                        "values('" + SqlValue.Quote(curPatientID) + "'," + curVisitID + ",'" + SqlValue.Quote(EmrSysPubVar.getCurPatientInpNo()) + "'," + args.FileInfo.file_no +
                        "," + (objAdmissionDateTime == null ? "null" : DBCustomFunctionUse.ToDate(objAdmissionDateTime.ToString(),false,false)) + ",'" + intOperationNo + "','" + SqlValue.Quote(strOpName.Trim()) + "','" + SqlValue.Quote(strOpCode) + "','" + SqlValue.Quote(strCutType.Trim()) + "')";

                        if (DALUse.ExecuteSql(strSql) > 0) bSave = true; 
                    }
                   
                }
            

            }
            catch (Exception ex)
            {
                // The exception is logged with the SQL that was being built or run and is not
                // rethrown, so the method still returns bSave.
                Log.WriteLog(ex, strSql);
            }
            
            return bSave;
        }
    }


    /// <summary>
    /// Commit hook that records only the incision: strOpName stays empty and is written into both
    /// OPERATION_NAME and OPERATION_CODE.
    /// </summary>
    public class ContaiongCutMit : IEmrPadCommit
    {

        public bool OnCommitted(UCEMRPad30 sender, PadCommittedEventArgs args)
        {
            return true;
        }

        /// <summary>
        /// Unlike ContagionCommit.OnCommitting, documents without monitor code C15 pass with true;
        /// for C15 documents the result is whether the write affected a row.
        /// </summary>
        public bool OnCommitting(UCEMRPad30 sender, PadCommittingEventArgs args)
        {
            if (args.FileInfo.monitor_code != "C15")
                return true;

            string strCutType = "";
            if (sender.PadFindField("01手术切口", -1, 1, true))
            {
                strCutType = sender.PadGetFieldText(-1, -1, -1, -1, false);
            }
            // Drops the first and last character of the field text: "(I)" becomes "I)" and then
            // "I". Two-character text ends up empty, e.g. "ab" gives "b" and then "".
            if (strCutType.Length >= 2)
            {
                strCutType = strCutType.Substring(1, strCutType.Length - 1);
                strCutType = strCutType.Substring(0, strCutType.Length - 1);
            }
            else
            {
                // Text shorter than two characters cannot be stripped and counts as no incision.
                strCutType = "";
            }
            // An empty stripped value returns false before any database access.
            if (strCutType.Trim() == "")
            {

                return false;
            }


            bool bSave = false;
            string strOpName = string.Empty;
            string strSql = "";
            string curPatientID = EmrSysPubVar.getCurPatientID();
            int curVisitID = EmrSysPubVar.getCurPatientVisitID();
            try
            {
                strSql = "select count(*) from OPERATION_RECORD where PATIENT_ID='" + SqlValue.Quote(curPatientID) + "' and " +
                    "VISIT_ID = " + curVisitID + " and " +
                    "FILE_NO =" + args.FileInfo.file_no + "";
                if (DALUse.GetCount(strSql) > 0)
                {
                    // An existing row gets the stripped incision, and its name and code are
                    // overwritten with empty strings.
                    strSql = "update OPERATION_RECORD set OPERATION_NAME='" + SqlValue.Quote(strOpName) + "'," +
                             "OPERATION_CODE='" + SqlValue.Quote(strOpName) + "'," +
                             "OPERATION_CUT='" + SqlValue.Quote(strCutType.Trim()) + "' " +
                              "WHERE PATIENT_ID='" + SqlValue.Quote(curPatientID) + "' and VISIT_ID='" + curVisitID + "' " +
                              "and FILE_NO =" + args.FileInfo.file_no + "";

                    if (DALUse.ExecuteSql(strSql) > 0)
                    {
                        bSave = true;
                    }
                }
                else
                {
                    int intOperationNo;
                    object objAdmissionDateTime;

                    strSql = "select COUNT(*) from OPERATION_RECORD where PATIENT_ID='" + SqlValue.Quote(curPatientID) + "' and VISIT_ID=" + curVisitID + "";
                    intOperationNo = 1;
                    if (DALUse.GetCount(strSql) > 0)
                    {
                        // Next number within the visit, e.g. 3 after rows numbered 1 and 2.
                        strSql = "select max(OPERATION_NO)+1 from OPERATION_RECORD where PATIENT_ID='" + SqlValue.Quote(curPatientID) + "' and VISIT_ID=" + curVisitID + "";
                        intOperationNo = Convert.ToInt32(DALUse.GetSingle(strSql));
                        strSql = "select ADMISSION_DATE_TIME FROM PATS_IN_HOSPITAL WHERE PATIENT_ID='"
                                   + SqlValue.Quote(EmrSysPubVar.getCurPatientID()) + "' AND VISIT_ID=" + EmrSysPubVar.getCurPatientVisitID() + "";
                        objAdmissionDateTime = DALUse.GetSingle(strSql);

                        strSql = "insert into OPERATION_RECORD(PATIENT_ID,VISIT_ID,INP_NO,FILE_NO,ADMISSION_DATE_TIME,OPERATION_NO,OPERATION_NAME,OPERATION_CODE,OPERATION_CUT) " +
                            "values('" + SqlValue.Quote(curPatientID) + "'," + curVisitID + ",'" + SqlValue.Quote(EmrSysPubVar.getCurPatientInpNo()) + "'," + args.FileInfo.file_no +
                            "," + (objAdmissionDateTime == null ? "null" : DBCustomFunctionUse.ToDate(objAdmissionDateTime.ToString(),false,false)) + ",'" + intOperationNo + "','" + SqlValue.Quote(strOpName) + "','" + SqlValue.Quote(strOpName) + "','" + SqlValue.Quote(strCutType.Trim()) + "')";
                        if (DALUse.ExecuteSql(strSql) > 0) bSave = true;
                    }
                    else
                    {
                        // Same admission lookup and insert as the branch above, with
                        // intOperationNo still 1.
                        strSql = "select ADMISSION_DATE_TIME FROM PATS_IN_HOSPITAL WHERE PATIENT_ID='"
                                    + SqlValue.Quote(EmrSysPubVar.getCurPatientID()) + "' AND VISIT_ID=" + EmrSysPubVar.getCurPatientVisitID() + "";
                        objAdmissionDateTime = DALUse.GetSingle(strSql);
                        strSql = "insert into OPERATION_RECORD(PATIENT_ID,VISIT_ID,INP_NO,FILE_NO,ADMISSION_DATE_TIME,OPERATION_NO,OPERATION_NAME,OPERATION_CODE,OPERATION_CUT) " +
                        "values('" + SqlValue.Quote(curPatientID) + "'," + curVisitID + ",'" + SqlValue.Quote(EmrSysPubVar.getCurPatientInpNo()) + "'," + args.FileInfo.file_no +
                        "," + (objAdmissionDateTime == null ? "null" : DBCustomFunctionUse.ToDate(objAdmissionDateTime.ToString(),false,false)) + ",'" + intOperationNo + "','" + SqlValue.Quote(strOpName) + "','" + SqlValue.Quote(strOpName) + "','" + SqlValue.Quote(strCutType.Trim()) + "')";

                        if (DALUse.ExecuteSql(strSql) > 0) bSave = true;
                    }

                }


            }
            catch (Exception ex)
            {
                // Logs the exception with the current SQL and falls through to return bSave.
                Log.WriteLog(ex, strSql);
            }
            return bSave;
        }         


    }
}
