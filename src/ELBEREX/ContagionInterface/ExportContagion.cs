/*
 * Reads the stored elements of a named EMR report file for one patient visit and hands that table
 * to ContagionDal.setAllDataTable under string codes. Each getDs* method keeps its query result in
 * its own static DataSet, replacing the previous one. It passes the table under some codes
 * unconditionally, then again under further codes for each row whose element name and text match a
 * case in its switch. The argument is always the complete element table, never a single row, so
 * what each code takes from it is up to ContagionDal. Nothing is returned; results exist only
 * through these static fields and the ContagionDal calls.
 */
using ELBEREX.EmrSysDAL;
using System.Data;
using ELBEREX.EmrSysDAL.Dal;

namespace ELBEREX.ContagionInterface
{
    /// <summary>
    /// Every member is static, so callers use the class without an instance and share its state.
    /// </summary>
    public  class ExportContagion
    {

        /// <summary>
        /// Each getDs* method assigns one of these fields, so only the latest result of each kind
        /// is held, and all callers see it.
        /// </summary>
        public static DataSet m_Contagion = new DataSet();        
        public static  DataSet m_BaseInfo = new DataSet();
        public static  DataSet m_ICUInfo = new DataSet();
        public static  DataSet m_XHLInfo = new DataSet();
        public static DataSet m_HuXiJi = new DataSet();
        public static DataSet m_DaoNiaoGuan = new DataSet();
        public static string strTxtContent = "";
        public static string strPatientID = "";
        public static int intVisitID = 0;
                   
       public static void getDsContagion()
        {
        }
        /// <summary>
        /// Always passes the table under code 1, and under codes 2 to 8 for qualifying rows. If
        /// several rows share a matched element name, the same code is passed once per qualifying
        /// row.
        /// </summary>
        public static void getDsBaseInfo(string patientID,int visitID,string FileName)
        {
            string strSql = "";
            DataTable Data;
            // All three filters must match, so an unknown FileName yields an empty table and no
            // ContagionDal call.
            strSql = "select ELEM_NAME,ELEM_TEXT,ELEM_NO from EMR_MED_REP_FILE_ELEM where PATIENT_ID='" + SqlValue.Quote(patientID) + "' and VISIT_ID='" + visitID + "' and FILE_NAME='" + SqlValue.Quote(FileName) + "'";
            m_BaseInfo = DALUse.Query(strSql);
            // With no rows, nothing is passed to ContagionDal and m_BaseInfo keeps the empty
            // result.
            if (m_BaseInfo.Tables[0].Rows.Count > 0)
            {
                Data = m_BaseInfo.Tables[0];
                ContagionDal.setAllDataTable("1", Data);
             
                foreach (DataRow dr in Data.Rows)
                {

                    // ELEM_NAME has to equal the case text exactly, including its leading digits.
                    switch (dr["ELEM_NAME"].ToString())
                    {
                        // Yes/no elements pass their code only when the text is exactly 是; the
                        // other cases pass unless the text equals the literal shown, so an empty
                        // text still qualifies.
                        case "84手术情况":
                            if (dr["ELEM_TEXT"].ToString() == "是")
                            {
                                ContagionDal.setAllDataTable("2", Data);
                            }
                            break;
                        case "09入院主要诊断":
                            if (dr["ELEM_TEXT"].ToString() != "诊断1")
                            {
                                ContagionDal.setAllDataTable("3", Data);
                            }
                            break;
                        case "41感染部位1":
                            if (dr["ELEM_TEXT"].ToString() != "感染部位")
                            {
                                ContagionDal.setAllDataTable("4", Data);
                            }
                            break;
                        case "12易感因素选项":
                            // Here the text is compared with the element's own name rather than
                            // with a separate literal.
                            if (dr["ELEM_TEXT"].ToString() != "12易感因素选项")
                            {
                                ContagionDal.setAllDataTable("5", Data);
                            }
                            break;
                        case "17介入性操作选项":
                            if (dr["ELEM_TEXT"].ToString() != "17介入性操作选项")
                            {
                                ContagionDal.setAllDataTable("6", Data);
                            }
                            break;
                        case "69使用抗菌药物":
                            if (dr["ELEM_TEXT"].ToString() == "是")
                            {
                                ContagionDal.setAllDataTable("7", Data);
                            }
                            break;
                        case "13病原学检查":
                            if (dr["ELEM_TEXT"].ToString() == "是")
                            {
                                ContagionDal.setAllDataTable("8", Data);
                            }
                            break;
                           
                        default:
                            break;
                    }
                    
                   

                }
            }
        }
        /// <summary>
        /// Passes the table under codes 1 and 11 first, then under 3, 7, 8, 9 or 10 for qualifying
        /// rows; codes 7 and 8 are driven by different elements than in getDsBaseInfo.
        /// </summary>
        public static  void getDsICUInfo(string patientID, int visitID,  string FileName)
        {
            string strSql = "";
            DataTable Data;
            strSql = "select ELEM_NAME,ELEM_TEXT,ELEM_NO from EMR_MED_REP_FILE_ELEM where PATIENT_ID='" + SqlValue.Quote(patientID) + "' and VISIT_ID='" + visitID + "' and FILE_NAME='" + SqlValue.Quote(FileName) + "'";
            m_ICUInfo = DALUse.Query(strSql);
            if (m_ICUInfo.Tables[0].Rows.Count > 0)
            {
                Data = m_ICUInfo.Tables[0];
                ContagionDal.setAllDataTable("1", Data);
                ContagionDal.setAllDataTable("11", Data);
                foreach (DataRow dr in Data.Rows)
                {

                    switch (dr["ELEM_NAME"].ToString())
                    {
                        case "01导管类型":
                            if (dr["ELEM_TEXT"].ToString() != "导管类型")
                            {
                                ContagionDal.setAllDataTable("9", Data);
                            }
                            break;
                        case "01ICU诊断":
                            if (dr["ELEM_TEXT"].ToString() != "诊断1")
                            {
                                ContagionDal.setAllDataTable("10", Data);
                            }
                            break;

                        // Same code 7 as the 69使用抗菌药物 case in getDsBaseInfo, but it fires when the
                        // text differs from 抗菌药物 rather than when it is 是.
                        case "26抗生素名1":
                            if (dr["ELEM_TEXT"].ToString() != "抗菌药物")
                            {
                                ContagionDal.setAllDataTable("7", Data);
                            }
                            break;
                        // Code 8 fires when the text differs from 标本, whereas getDsBaseInfo uses
                        // 13病原学检查 being 是.
                        case "45标本1":
                            if (dr["ELEM_TEXT"].ToString() != "标本")
                            {
                                ContagionDal.setAllDataTable("8", Data);
                            }
                            break;
                            
                        case "09入院主要诊断":
                            if (dr["ELEM_TEXT"].ToString() != "诊断1")
                            {
                                ContagionDal.setAllDataTable("3", Data);
                            }
                            break;

                        default:
                            break;
                    }



                }
            }

        }

        /// <summary>
        /// Works like getDsICUInfo but also passes the table under HXJ unconditionally, and checks
        /// only the two diagnosis elements, which lead to codes 3 and 10.
        /// </summary>
        public static void getDsHuXiJiInfo(string patientID, int visitID, string FileName)
        {
            string strSql = "";
            DataTable Data;
            strSql = "select ELEM_NAME,ELEM_TEXT,ELEM_NO from EMR_MED_REP_FILE_ELEM where PATIENT_ID='" + SqlValue.Quote(patientID) + "' and VISIT_ID='" + visitID + "' and FILE_NAME='" + SqlValue.Quote(FileName) + "'";
            m_HuXiJi = DALUse.Query(strSql);
            if (m_HuXiJi.Tables[0].Rows.Count > 0)
            {
                Data = m_HuXiJi.Tables[0];
                ContagionDal.setAllDataTable("1", Data);
                ContagionDal.setAllDataTable("11", Data);
                ContagionDal.setAllDataTable("HXJ", Data);
               
                foreach (DataRow dr in Data.Rows)
                {

                    switch (dr["ELEM_NAME"].ToString())
                    {                        
                        case "09入院主要诊断":
                            if (dr["ELEM_TEXT"].ToString() != "诊断1")
                            {
                                ContagionDal.setAllDataTable("3", Data);
                            }
                            break;
                        case "01ICU诊断":
                            if (dr["ELEM_TEXT"].ToString() != "诊断1")
                            {
                                ContagionDal.setAllDataTable("10", Data);
                            }
                            break;
                            
                        default:
                            break;
                    }



                }
            }

        }

        /// <summary>
        /// Same steps as getDsHuXiJiInfo, except that the extra unconditional code is DNG and the
        /// result is kept in m_DaoNiaoGuan.
        /// </summary>
        public static void getDsDaoNiaoGuan(string patientID, int visitID, string FileName)
        {
            string strSql = "";
            DataTable Data;
            strSql = "select ELEM_NAME,ELEM_TEXT,ELEM_NO from EMR_MED_REP_FILE_ELEM where PATIENT_ID='" + SqlValue.Quote(patientID) + "' and VISIT_ID='" + visitID + "' and FILE_NAME='" + SqlValue.Quote(FileName) + "'";
            m_DaoNiaoGuan = DALUse.Query(strSql);
            if (m_DaoNiaoGuan.Tables[0].Rows.Count > 0)
            {
                Data = m_DaoNiaoGuan.Tables[0];
                ContagionDal.setAllDataTable("1", Data);
                ContagionDal.setAllDataTable("11", Data);
                ContagionDal.setAllDataTable("DNG", Data);
               
                foreach (DataRow dr in Data.Rows)
                {

                    switch (dr["ELEM_NAME"].ToString())
                    {                        
                        case "09入院主要诊断":
                            if (dr["ELEM_TEXT"].ToString() != "诊断1")
                            {
                                ContagionDal.setAllDataTable("3", Data);
                            }
                            break;
                        case "01ICU诊断":
                            if (dr["ELEM_TEXT"].ToString() != "诊断1")
                            {
                                ContagionDal.setAllDataTable("10", Data);
                            }
                            break;
                            
                        default:
                            break;
                    }



                }
            }

        }
            
             
        /// <summary>
        /// Uses only XHL codes: XHL1 always, XHL3 when 01是否医院感染 is 是, and XHL2 when the admission
        /// diagnosis has text.
        /// </summary>
        public static void getDsXHLInfo(string patientID, int visitID, string fileName)
        {
            string strSql = "";
            DataTable Data;
            strSql = "select ELEM_NAME,ELEM_TEXT,ELEM_NO from EMR_MED_REP_FILE_ELEM where PATIENT_ID='" + SqlValue.Quote(patientID) + "' and VISIT_ID='" + visitID + "' and FILE_NAME='" + SqlValue.Quote(fileName) + "'";
            m_XHLInfo = DALUse.Query(strSql);
            if (m_XHLInfo.Tables[0].Rows.Count > 0)
            {
                Data = m_XHLInfo.Tables[0];
                ContagionDal.setAllDataTable("XHL1", Data);
             
                foreach (DataRow dr in Data.Rows)
                {

                    switch (dr["ELEM_NAME"].ToString())
                    {
                        case "01是否医院感染":
                            if (dr["ELEM_TEXT"].ToString() == "是")
                            {
                                ContagionDal.setAllDataTable("XHL3", Data);
                            }
                            break;
                        case "09入院主要诊断":
                            // Unlike the other methods, any non-empty diagnosis text qualifies
                            // here, including 诊断1.
                            if (dr["ELEM_TEXT"].ToString() != "")
                            {
                                ContagionDal.setAllDataTable("XHL2", Data);
                            }
                            break;                          
                        default:
                            break;
                    }
                }
            }

        }
    }
}
