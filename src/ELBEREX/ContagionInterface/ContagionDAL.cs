/*
 * Turns a patient visit's infection-control form records into fixed-layout, tab-separated text
 * files, one file for each table that has rows. get_Mr_File_Index sets the shared static state:
 * patient ID, visit ID, report-month start and the three folder paths. It then rebuilds empty
 * DataTables with createAllDataTable or createXHAllDateTable, calls ExportContagion once per
 * matching record, and finishes with createAllDataSet or createXHAllDataSet. setAllDataTable takes
 * one batch of form elements, each a row with ELEM_NAME and ELEM_TEXT, and routes it by a short
 * code to a set_ method that maps choice texts to numeric codes and appends rows. Because all
 * state is static, an export must finish before the next one starts.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using ELBEREX.EmrSysDAL;

namespace ELBEREX.ContagionInterface
{
    /// <summary>
    /// Every member is static, so the tables and paths form one process-wide working set. A second
    /// export started before the first finishes overwrites the IDs, paths and tables the first one
    /// still reads. No instance is needed; callers use the type name, as createAllDataSet itself
    /// does with ContagionDal.exportTxtContent.
    /// </summary>
    public class ContagionDal
    {
        /// <summary>
        /// Full folder path the text files are written into. It is the application startup path, a
        /// backslash, then an optional XHL prefix, the inpatient number, the patient name and the
        /// visit ID joined without separators. get_Mr_File_Index sets it, and exportTxtContent
        /// passes it to setExportTxt, so it must be set before any table is exported.
        /// </summary>
        public static string strPath = "";
        /// <summary>
        /// Patient ID used by the SQL in set_M_BaseInfo and set_M_XHbaseinfo for the month's visit
        /// count, the birth date and the discharge date. get_Mr_File_Index copies its patientID
        /// argument here before the tables are built, so every set call depends on that assignment
        /// having happened first.
        /// </summary>
        public static string strPatientID = "";
        /// <summary>
        /// Visit ID paired with strPatientID in the same lookups. set_M_BaseInfo also searches for
        /// it among the month's sorted visit IDs to number the stay. It holds 0 until
        /// get_Mr_File_Index assigns it.
        /// </summary>
        public static int intVisitID = 0;
        /// <summary>
        /// Folder name alone, without the startup path, so strSelectPath, a backslash and this
        /// value name the same folder as strPath. It is passed to CopyToDal.FileCopy and
        /// CopyToDal.getFile, and the export methods delete the folder it names once every file has
        /// been written and copied.
        /// </summary>
        public static string strPatPath = "";
        /// <summary>
        /// Base folder, set to the application startup path by get_Mr_File_Index. It serves as the
        /// source root for CopyToDal.FileCopy and as the start of the folder path the export
        /// methods delete.
        /// </summary>
        public static string strSelectPath = "";

        /// <summary>
        /// Filled through code 1 of setAllDataTable. When a row is already present, a later batch
        /// replaces it only if its report date is newer, so this path keeps a single row, which
        /// exportTxtContent writes as one line.
        /// </summary>
        public static DataTable m_BaseInfo;             //病人基本信息表

        /// <summary>
        /// Receives up to one row per diagnosis slot from set_M_BaseDiagnosis through code 3. Rows
        /// accumulate across batches and go away only when createAllDataTable replaces the table.
        /// </summary>
        public static DataTable m_BaseDiagnosis;        //基础疾病

        /// <summary>
        /// Gets one row per filled operation slot, at most three per batch, from set_M_Operation
        /// through code 2. Rows from successive batches accumulate.
        /// </summary>
        public static DataTable m_Operation;            //手术情况

        /// <summary>
        /// One row per item of the risk-factor text once it is split on the enumeration comma,
        /// written by set_M_RiskFactor through code 5.
        /// </summary>
        public static DataTable m_RiskFactor;           //易感因素

        /// <summary>
        /// One row per item of the split invasive-procedure text, written by set_M_QinHaiXingCaoZuo
        /// through code 6.
        /// </summary>
        public static DataTable m_QinHaiXingCaoZuo;     //侵害性操作

        /// <summary>
        /// Up to three rows per batch, one per filled infection-site slot, written by
        /// set_M_GanRanBuWei through code 4.
        /// </summary>
        public static DataTable m_GanRanBuWei;          //感染部位详细情况

        /// <summary>
        /// Written by set_M_GanRanXiangGuanCaoZuo. Like every main table, it is exported as a file
        /// whenever it holds rows.
        /// </summary>
        public static DataTable m_GanRanXiangGuanCaoZuo;//感染部位相关的侵害性操作

        /// <summary>
        /// Up to three rows per batch, one per filled specimen slot, written by set_M_BiaoBenJianCe
        /// through code 8.
        /// </summary>
        public static DataTable m_BiaoBenJianCe;        //检测标本详细情况

        /// <summary>
        /// Up to two rows per specimen and six per batch, written by set_M_JianCeBingYuanTi. Code 8
        /// runs it just before the specimen table is filled from the same batch.
        /// </summary>
        public static DataTable m_JianCeBingYuanTi;     //标本检测出的病原体详细情况

        /// <summary>
        /// Written by set_M_YaoMinShiYan and exported with the main tables when it holds rows.
        /// </summary>
        public static DataTable m_YaoMinShiYan;         //药敏试验结果

        /// <summary>
        /// Up to three rows per batch, one per filled drug slot, written by set_M_KangJunYaoWu
        /// through code 7.
        /// </summary>
        public static DataTable m_KangJunYaoWu;          //抗菌药物使用情况

        /// <summary>
        /// Filled through code 11. Like m_BaseInfo it keeps a single row, which is replaced only
        /// when a batch carries a later ICU transfer-in day.
        /// </summary>
        public static DataTable m_ICUBaseInfo;           //ICU病人信息表

        /// <summary>
        /// Up to three rows per batch from set_M_ICUDiagnosis through code 10.
        /// </summary>
        public static DataTable m_ICUDiagnosis;          //ICU的疾病诊断

        /// <summary>
        /// Up to three rows per batch, one per central-line slot, written by set_M_JingMaiChaGuan
        /// through code 9.
        /// </summary>
        public static DataTable m_JingMaiChaGuan;        //中心静脉插管情况

        /// <summary>
        /// One row per batch from set_M_DaoNiaoGuan through code DNG. It has the same columns, in
        /// the same order, as m_HuXiJi.
        /// </summary>
        public static DataTable m_DaoNiaoGuan;        //留置导尿管病人登记表

        /// <summary>
        /// One row per batch from set_M_HuXiJi through code HXJ. It shares the column layout of
        /// m_DaoNiaoGuan.
        /// </summary>
        public static DataTable m_HuXiJi;       //呼吸机相关病人登记表

        /// <summary>
        /// Cross-sectional survey row, built by createXHAllDateTable and filled through code XHL1.
        /// Its TableName equals m_BaseInfo's, so the two are only ever placed in separate DataSets
        /// and written to separate folders.
        /// </summary>
        public static DataTable m_XHBaseInfo;     //医院感染病人基本信息表

        /// <summary>
        /// Survey pathogen rows, up to three per batch, written through code XHL3.
        /// </summary>
        public static DataTable m_XHBingYuanXue;    //医院感染病原学检验表

        /// <summary>
        /// Survey diagnosis rows written through code XHL2. It shares its TableName with
        /// m_BaseDiagnosis, so its file has the same name but lands in the XHL-prefixed folder.
        /// </summary>
        public static DataTable m_XHDiagnosis;     //医院感染病个案登记表的疾病诊断

        public static DataTable m_OperJianCe;       //手术检验表

        /// <summary>
        /// Result of the month's record query in get_Mr_File_Index, with the columns FILE_NAME,
        /// MR_CODE and TOPIC. Survey-form rows are removed from it before it drives the per-record
        /// calls.
        /// </summary>
        public static DataTable m_FileIndex;    //医院感染直报文书表格

        /// <summary>
        /// Creation date of the record passed to get_Mr_File_Index, assigned only on its non-survey
        /// branch. set_M_BaseInfo reads its year and month to bound the visit query, so a code 1
        /// batch depends on this having been assigned first.
        /// </summary>
        public static DateTime dateStar;
        #region Create-----------------------------------------------------------------------------------------
        /// <summary>
        /// Defines the 27 string columns of the report's base row in output order. exportTxtContent
        /// writes cells by column index and adds no header line, so adding, removing or reordering
        /// a column shifts every later field in the file.
        /// </summary>
        private static void create_M_BaseInfo()
        {
            m_BaseInfo = new DataTable("病人基本信息");

            m_BaseInfo.Columns.Add("调查表时间");
            m_BaseInfo.Columns.Add("感染科别");
            m_BaseInfo.Columns.Add("院内科别");
            m_BaseInfo.Columns.Add("调查表登记日期");
            m_BaseInfo.Columns.Add("调查者");
            m_BaseInfo.Columns.Add("病历号");
            m_BaseInfo.Columns.Add("本月住院次数");
            m_BaseInfo.Columns.Add("姓名");
            m_BaseInfo.Columns.Add("性别");
            m_BaseInfo.Columns.Add("年龄");
            m_BaseInfo.Columns.Add("床位号");
            m_BaseInfo.Columns.Add("入院日期");
            m_BaseInfo.Columns.Add("出院日期");
            m_BaseInfo.Columns.Add("医院感染");
            m_BaseInfo.Columns.Add("漏报病人");
            m_BaseInfo.Columns.Add("调查方式");
            m_BaseInfo.Columns.Add("ICU检测");
            m_BaseInfo.Columns.Add("疾病转归");
            m_BaseInfo.Columns.Add("与死亡关系");
            m_BaseInfo.Columns.Add("感染性疾病病程");
            m_BaseInfo.Columns.Add("感染疾病诊断依据");
            m_BaseInfo.Columns.Add("是否转入过ICU");
            m_BaseInfo.Columns.Add("手术");
            m_BaseInfo.Columns.Add("病原学检测");
            m_BaseInfo.Columns.Add("抗生素使用");
            m_BaseInfo.Columns.Add("不良反应");
            m_BaseInfo.Columns.Add("二重感染");
        }


        /// <summary>
        /// One column. set_M_BaseDiagnosis stores either a diagnosis code or the diagnosis text in
        /// it, so the file does not mark which of the two each line holds.
        /// </summary>
        private static void create_M_BaseDiagnosis()
        {
            m_BaseDiagnosis = new DataTable("基础疾病");

            m_BaseDiagnosis.Columns.Add("疾病诊断");

        }

        /// <summary>
        /// Eleven columns for surgery rows. set_M_Operation fills the first nine; the last two stay
        /// unset and export as empty fields after the final tabs.
        /// </summary>
        private static void create_M_Operation()
        {
            m_Operation = new DataTable("手术情况");

            m_Operation.Columns.Add("手术名称");
            m_Operation.Columns.Add("急诊手术");
            m_Operation.Columns.Add("手术开始时间");
            m_Operation.Columns.Add("手术结束时间");
            m_Operation.Columns.Add("手术医生");
            m_Operation.Columns.Add("麻醉方式");
            m_Operation.Columns.Add("切口类型");
            m_Operation.Columns.Add("愈合情况");
            m_Operation.Columns.Add("切口感染");
            m_Operation.Columns.Add("手术部位感染类型");
            m_Operation.Columns.Add("引起院内感染");
        }

        /// <summary>
        /// Single column; each row holds one item split from the risk-factor text.
        /// </summary>
        private static void create_M_RiskFactor()
        {
            m_RiskFactor = new DataTable("易感因素");

            m_RiskFactor.Columns.Add("易感因素");
        }

        /// <summary>
        /// Single column; each row holds one item split from the procedure text.
        /// </summary>
        private static void create_M_QinHaiXingCaoZuo()
        {
            m_QinHaiXingCaoZuo = new DataTable("侵害性操作");

            m_QinHaiXingCaoZuo.Columns.Add("侵害性操作");
        }

        /// <summary>
        /// Site, date and diagnosis for each infection site. The date column holds
        /// DateTime.ToShortDateString output, so its format follows the current culture.
        /// </summary>
        private static void create_M_GanRanBuWei()
        {
            m_GanRanBuWei = new DataTable("感染部位详细情况");

            m_GanRanBuWei.Columns.Add("感染部位");
            m_GanRanBuWei.Columns.Add("感染日期");
            m_GanRanBuWei.Columns.Add("感染诊断");
        }

        /// <summary>
        /// Three columns, which set_M_GanRanXiangGuanCaoZuo fills with identical text.
        /// </summary>
        private static void create_M_GanRanXiangGuanCaoZuo()
        {
            m_GanRanXiangGuanCaoZuo = new DataTable("感染部位相关的侵害性操作");

            m_GanRanXiangGuanCaoZuo.Columns.Add("感染部位");
            m_GanRanXiangGuanCaoZuo.Columns.Add("感染日期");
            m_GanRanXiangGuanCaoZuo.Columns.Add("侵害性操作");
        }

        /// <summary>
        /// Seven columns. set_M_BiaoBenJianCe writes the test method and result as numeric codes
        /// and leaves 白细胞数 and 报警时间 unset.
        /// </summary>
        private static void create_M_BiaoBenJianCe()
        {
            m_BiaoBenJianCe = new DataTable("检测标本详细情况");

            m_BiaoBenJianCe.Columns.Add("标本");
            m_BiaoBenJianCe.Columns.Add("感染部位");
            m_BiaoBenJianCe.Columns.Add("送检日期");
            m_BiaoBenJianCe.Columns.Add("检验方法");
            m_BiaoBenJianCe.Columns.Add("白细胞数");
            m_BiaoBenJianCe.Columns.Add("报警时间");
            m_BiaoBenJianCe.Columns.Add("病原学检验结果");
        }

        /// <summary>
        /// Four columns per pathogen row. The specimen, send date and sensitivity flag repeat on
        /// every row that belongs to the same specimen.
        /// </summary>
        private static void create_M_JianCeBingYuanTi()
        {
            m_JianCeBingYuanTi = new DataTable("标本检测出的病原体详细情况");

            m_JianCeBingYuanTi.Columns.Add("标本");
            m_JianCeBingYuanTi.Columns.Add("送检日期");
            m_JianCeBingYuanTi.Columns.Add("病原体");
            m_JianCeBingYuanTi.Columns.Add("药敏结果");
        }

        /// <summary>
        /// Five columns, all taken from a single element by set_M_YaoMinShiYan.
        /// </summary>
        private static void create_M_YaoMinShiYan()
        {
            m_YaoMinShiYan = new DataTable("药敏试验结果");

            m_YaoMinShiYan.Columns.Add("标本");
            m_YaoMinShiYan.Columns.Add("送检日期");
            m_YaoMinShiYan.Columns.Add("病原体");
            m_YaoMinShiYan.Columns.Add("抗菌药物");
            m_YaoMinShiYan.Columns.Add("药敏结果");
        }

        /// <summary>
        /// Fifteen columns. set_M_KangJunYaoWu fills the drug, route, start, end, purpose,
        /// treatment mode and combination columns and leaves the other eight unset.
        /// </summary>
        private static void create_M_KangJunYaoWu()
        {
            m_KangJunYaoWu = new DataTable("抗菌药物使用情况");

            m_KangJunYaoWu.Columns.Add("抗菌药物");
            m_KangJunYaoWu.Columns.Add("给药途径");
            m_KangJunYaoWu.Columns.Add("用药起始时间");
            m_KangJunYaoWu.Columns.Add("用药截至时间");
            m_KangJunYaoWu.Columns.Add("目的");
            m_KangJunYaoWu.Columns.Add("治疗用药方式");
            m_KangJunYaoWu.Columns.Add("预防用药指征");
            m_KangJunYaoWu.Columns.Add("预防用药效果");
            m_KangJunYaoWu.Columns.Add("联合用药");
            m_KangJunYaoWu.Columns.Add("围术期用药");
            m_KangJunYaoWu.Columns.Add("术前用药时间");
            m_KangJunYaoWu.Columns.Add("术后用药天数");
            m_KangJunYaoWu.Columns.Add("合理性");
            m_KangJunYaoWu.Columns.Add("不合理原因");
            m_KangJunYaoWu.Columns.Add("疗效");
        }

        /// <summary>
        /// Twenty-three columns for the ICU transfer row. set_M_ICUBaseInfo fills eight of them:
        /// the two departments, the two transfer times, the two airway states and the two symptom
        /// texts. The other fifteen stay unset.
        /// </summary>
        private static void create_M_ICUBaseInfo()
        {
            m_ICUBaseInfo = new DataTable("ICU病人基本情况");

            m_ICUBaseInfo.Columns.Add("上次入ICU日期");
            m_ICUBaseInfo.Columns.Add("标准科别");
            m_ICUBaseInfo.Columns.Add("院内科别");
            m_ICUBaseInfo.Columns.Add("入ICU日期");
            m_ICUBaseInfo.Columns.Add("转入科别");
            m_ICUBaseInfo.Columns.Add("转入院内科别");
            m_ICUBaseInfo.Columns.Add("转出ICU日期");
            m_ICUBaseInfo.Columns.Add("转出至标准科别");
            m_ICUBaseInfo.Columns.Add("转出至院内科别");
            m_ICUBaseInfo.Columns.Add("转出ICU时状态:气道");
            m_ICUBaseInfo.Columns.Add("机械通气1");
            m_ICUBaseInfo.Columns.Add("中心静脉导管1");
            m_ICUBaseInfo.Columns.Add("尿管1");
            m_ICUBaseInfo.Columns.Add("动脉置管1");
            m_ICUBaseInfo.Columns.Add("其他装置1");
            m_ICUBaseInfo.Columns.Add("转出48小时内状态:气道");
            m_ICUBaseInfo.Columns.Add("机械通气2");
            m_ICUBaseInfo.Columns.Add("中心静脉导管2");
            m_ICUBaseInfo.Columns.Add("尿管2");
            m_ICUBaseInfo.Columns.Add("动脉置管2");
            m_ICUBaseInfo.Columns.Add("其他装置2");
            m_ICUBaseInfo.Columns.Add("系统症状");
            m_ICUBaseInfo.Columns.Add("局部症状");
        }

        /// <summary>
        /// One column; each filled ICU diagnosis slot adds one row.
        /// </summary>
        private static void create_M_ICUDiagnosis()
        {
            m_ICUDiagnosis = new DataTable("ICU的疾病诊断");

            m_ICUDiagnosis.Columns.Add("疾病诊断");
        }

        /// <summary>
        /// Ten columns filled from one of three numbered element groups. The dates are copied as
        /// the form text, not reformatted.
        /// </summary>
        private static void create_M_JingMaiChaGuan()
        {
            m_JingMaiChaGuan = new DataTable("中心静脉插管情况");

            m_JingMaiChaGuan.Columns.Add("导管类型");
            m_JingMaiChaGuan.Columns.Add("导管腔数");
            m_JingMaiChaGuan.Columns.Add("部位");
            m_JingMaiChaGuan.Columns.Add("插管日期");
            m_JingMaiChaGuan.Columns.Add("拔管日期");
            m_JingMaiChaGuan.Columns.Add("插管者");
            m_JingMaiChaGuan.Columns.Add("置管地点");
            m_JingMaiChaGuan.Columns.Add("是否感染");
            m_JingMaiChaGuan.Columns.Add("感染症状");
            m_JingMaiChaGuan.Columns.Add("感染日期");
        }

        /// <summary>
        /// Eight columns in the same order as m_HuXiJi, so the two tables produce files of the same
        /// shape under different names.
        /// </summary>
        private static void create_M_DaoNiaoGuan()
        {
            m_DaoNiaoGuan = new DataTable("导尿管使用情况");

            m_DaoNiaoGuan.Columns.Add("导管类型");
            m_DaoNiaoGuan.Columns.Add("插管日期");
            m_DaoNiaoGuan.Columns.Add("拔管日期");
            m_DaoNiaoGuan.Columns.Add("插管者");
            m_DaoNiaoGuan.Columns.Add("置管地点");
            m_DaoNiaoGuan.Columns.Add("是否感染");
            m_DaoNiaoGuan.Columns.Add("感染症状");
            m_DaoNiaoGuan.Columns.Add("感染日期");
        }


        /// <summary>
        /// Public, unlike most create methods, and also called by createAllDataTable. Calling it
        /// during an export replaces the table and drops any ventilator rows already added.
        /// </summary>
        public static void create_M_HuXiJi()
        {
            m_HuXiJi = new DataTable("呼吸机使用情况");

            m_HuXiJi.Columns.Add("导管类型");
            m_HuXiJi.Columns.Add("插管日期");
            m_HuXiJi.Columns.Add("拔管日期");
            m_HuXiJi.Columns.Add("插管者");
            m_HuXiJi.Columns.Add("置管地点");
            m_HuXiJi.Columns.Add("是否感染");
            m_HuXiJi.Columns.Add("感染症状");
            m_HuXiJi.Columns.Add("感染日期");
        }

        public static void create_M_OperJianCe()
        { 
                           
        }
        #endregion

        #region Set--------------------------------------------------------------------------

        /// <summary>
        /// Routes one batch of form elements to the table builder selected by str. Codes 1 to 11
        /// feed the main tables, XHL1 to XHL3 the survey tables, and DNG and HXJ the catheter and
        /// ventilator tables. Any other code does nothing. The target table must already exist, so
        /// createAllDataTable or createXHAllDateTable has to run first; otherwise the first access
        /// to the table throws NullReferenceException. Every set_ method expects dtList to carry
        /// ELEM_NAME and ELEM_TEXT columns.
        /// </summary>
        public static void setAllDataTable(string str, DataTable dtList)
        {
            // A null or empty code returns before any table is touched, so such a call needs no
            // table to exist.
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            else
            {
                // Codes are matched as exact, case-sensitive strings. Values such as '01' or
                // 'xhl1' match no case and the batch is ignored.
                switch (str)
                {
                    case "1":
                        {
                            // Code 1 keeps a single base row. When a row is present,
                            // setByM_BaseInfo uses the report date to decide whether to rebuild
                            // it.
                            if (m_BaseInfo.Rows.Count > 0)
                            {
                                setByM_BaseInfo(dtList);
                            }
                            else
                            {
                                // The first code 1 batch after createAllDataTable builds the row
                                // without any date comparison.
                                set_M_BaseInfo(dtList);
                            }
                            break;
                        }
                    // Codes 2 to 10 append on every call, so sending the same batch twice adds its
                    // rows twice instead of replacing them.
                    case "2":
                        {
                            set_M_Operation(dtList);
                            break;
                        }
                    case "3":
                        {
                            set_M_BaseDiagnosis(dtList);
                            break;
                        }
                    case "4":
                        {
                            set_M_GanRanBuWei(dtList);
                            break;
                        }
                    case "5":
                        {
                            set_M_RiskFactor(dtList);
                            break;
                        }
                    case "6":
                        {
                            set_M_QinHaiXingCaoZuo(dtList);
                            break;
                        }
                    case "7":
                        {
                            set_M_KangJunYaoWu(dtList);
                            break;
                        }
                    case "8":
                        {
                            // Code 8 fills two tables from the same batch. Each builder scans the
                            // whole batch on its own and writes a different table, so swapping
                            // these two calls changes neither result.
                            set_M_JianCeBingYuanTi(dtList);
                            set_M_BiaoBenJianCe(dtList);
                            break;
                        }
                    case "9":
                        {
                            set_M_JingMaiChaGuan(dtList);
                            break;
                        }
                    case "10":
                        {
                            set_M_ICUDiagnosis(dtList);
                            break;
                        }
                    case "11":
                        {
                            // Same single-row rule as code 1, keyed on the ICU transfer-in day
                            // instead of the report date.
                            if (m_ICUBaseInfo.Rows.Count > 0)
                            {
                                set_M_BICUBaseInfo(dtList);
                            }
                            else
                            {
                                set_M_ICUBaseInfo(dtList);
                            }
                            break;
                        }
                    // The survey codes need the XH tables from createXHAllDateTable;
                    // createAllDataTable does not build them.
                    case "XHL1":
                        {
                            set_M_XHbaseinfo(dtList);
                            break;
                        }
                    case "XHL2":
                        {
                            set_M_XHDiagnosis(dtList);
                            break;
                        }
                    case "XHL3":
                        {
                            set_M_XHBingYuanXue(dtList);
                            break;
                        }
                    case "DNG":
                        {
                            set_M_DaoNiaoGuan(dtList);
                            break;
                        }
                    case "HXJ":
                        {
                            set_M_HuXiJi(dtList);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Replaces the stored base row when this batch's report date is later. Only the first ten
        /// characters of the element text are parsed, so a text carrying a date and a time compares
        /// by day alone; the stored 调查表时间 is already in yyyy-MM-dd form. An equal or earlier date,
        /// or a batch without the report-date element, changes nothing. Clearing before
        /// set_M_BaseInfo keeps the table at one row. The element text must have at least ten
        /// characters, or Substring throws.
        /// </summary>
        private static void setByM_BaseInfo(DataTable dtList)
        {
            foreach (DataRow row in dtList.Rows)
            {
                // Only the 03报告日期 element is examined here. The other elements are read by
                // set_M_BaseInfo if the row is rebuilt.
                switch (row["ELEM_NAME"].ToString())
                {
                    case "03报告日期":
                        {
                            // Example: the stored row is dated in one month and the new text
                            // starts with a date in the following month. The new date is later, so
                            // the table is cleared and rebuilt from this batch. The same day with
                            // a different time leaves the stored row as it is.
                            if (Convert.ToDateTime(row["ELEM_TEXT"].ToString().Substring(0, 10)) > Convert.ToDateTime(m_BaseInfo.Rows[0]["调查表时间"].ToString()))
                            {
                                m_BaseInfo.Clear();
                                set_M_BaseInfo(dtList);
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Serialises a table to text, one line per row and one tab between cells, then passes it
        /// to setExportTxt under the table's name. Empty cells become empty fields, so column
        /// positions stay fixed. No header line is written. Example: rows ('a', '', 'c') and ('d',
        /// 'e', 'f') produce 'a', tab, tab, 'c', CRLF, 'd', tab, 'e', tab, 'f', with no trailing
        /// tab and no final line break. An empty table writes an empty file; the export methods
        /// only call this for tables with rows.
        /// </summary>
        public static void exportTxtContent(DataTable dtList)
        {
            
            string txtAllcontent = "";
            if (dtList.Rows.Count > 0)
            {
                for (int i = 0; i < dtList.Rows.Count; i++)
                {
                    for (int j = 0; j < dtList.Columns.Count; j++)
                    {
                        // Unset cells hold DBNull.Value, whose string form is empty, so they take
                        // the else branch and contribute only their tab. Both branches append
                        // exactly one tab.
                        if (!string.IsNullOrEmpty(dtList.Rows[i][j].ToString()))
                        {
                            txtAllcontent += dtList.Rows[i][j].ToString() + "\t";
                        }
                        else
                        {
                            txtAllcontent += "\t";
                        }
                    }
                    // Removes the tab left after the row's last cell, so each line holds one tab
                    // fewer than the table has columns.
                    txtAllcontent = txtAllcontent.Substring(0, (txtAllcontent.Length - 1));
                    txtAllcontent += "\r\n";
                }
                // Removes the CRLF after the final row, so the file ends with the last cell's
                // text.
                txtAllcontent = txtAllcontent.Substring(0, (txtAllcontent.Length - 2));
            }
            // The file name is the DataTable's TableName plus .txt inside strPath, so renaming a
            // table in its create method renames its output file.
            setExportTxt(ContagionDal.strPath, dtList.TableName, txtAllcontent);
        }









        /// <summary>
        /// Replaces all sixteen main-report tables, including the ICU, catheter and ventilator
        /// ones, with fresh empty instances and drops rows from any earlier run. It must run before
        /// setAllDataTable is used with codes 1 to 11, DNG or HXJ. It must also run before each
        /// createAllDataSet, because a DataTable that already belongs to one DataSet cannot be
        /// added to another, and createAllDataSet adds these same instances to a new DataSet on
        /// every call.
        /// </summary>
        public static void createAllDataTable()
        {
            create_M_BaseInfo();

            create_M_BaseDiagnosis();

            create_M_Operation();

            create_M_RiskFactor();

            create_M_QinHaiXingCaoZuo();

            create_M_GanRanBuWei();

            create_M_GanRanXiangGuanCaoZuo();

            create_M_BiaoBenJianCe();

            create_M_JianCeBingYuanTi();

            create_M_YaoMinShiYan();

            create_M_KangJunYaoWu();

            create_M_ICUBaseInfo();

            create_M_ICUDiagnosis();

            create_M_JingMaiChaGuan();

            create_M_DaoNiaoGuan();

            create_M_HuXiJi();
        }

        /// <summary>
        /// Does the same for the three survey tables. createXHAllDataSet needs fresh instances for
        /// the same DataSet reason, and get_Mr_File_Index calls this just before the survey export.
        /// </summary>
        public static void createXHAllDateTable()
        {
            create_M_XHBaseInfo();

            create_M_XHBingYuanXue();

            create_M_XHDiagnosis();
        }

        /// <summary>
        /// Writes one text file and then copies it at once. The directory is created when it is
        /// missing. File.WriteAllText replaces any existing file of the same name and uses
        /// Encoding.Default, whose code page depends on the machine and runtime, and that decides
        /// how the Chinese text is stored. The path is strPathName, a backslash, the name and .txt.
        /// </summary>
        public static void setExportTxt(string strPathName, string strTxtName, string strTxtContent)
        {


            //程序运行时，就在指定路径下指定文件下创建一个文本文件   


            if (!System.IO.Directory.Exists(strPathName))
            {
                System.IO.Directory.CreateDirectory(strPathName);
            }
            System.IO.File.WriteAllText(strPathName + "\\" + strTxtName + ".txt", strTxtContent, System.Text.Encoding.Default);
            // The copy runs for each file right after it is written. A copy failure is handled for
            // that file alone, and the remaining tables are still written and copied.
            fileCopyToAs(strPathName + "\\" + strTxtName + ".txt");
        }

        /// <summary>
        /// Only the file-name part of sPath is passed on. The source folder comes from
        /// strSelectPath and strPatPath, so sPath must lie in the folder those two name, as it does
        /// when strPath was built from them in get_Mr_File_Index. Any exception from the copy is
        /// logged, shown in a message box and not rethrown, so setExportTxt and the export loop go
        /// on with the next table.
        /// </summary>
        public static void fileCopyToAs(string sPath)
        {

            // FileInfo is used only to extract the name; the file is not opened here.
            try
            {
                //获取要操作的文件            
                System.IO.FileInfo Copyfilename = new System.IO.FileInfo(sPath);
                //开始复制
                CopyToDal.FileCopy(strSelectPath, strPatPath, Copyfilename.Name);
            }
            catch (Exception ex)
            {
                //异常处理
                EmrSysCom.Log.WriteLog(ex);
                MessageBox.Show(ex.Message);
            }

        }







        /// <summary>
        /// Builds the single base row from one batch. First it numbers this stay within the report
        /// month: it fetches the distinct visit IDs that have records created in dateStar's month,
        /// sorts them in ascending order and stores the 1-based position of intVisitID in 本月住院次数.
        /// Then it walks every element once and fills columns by element name, mapping choice texts
        /// to codes. It reads dateStar, strPatientID and intVisitID, all set by get_Mr_File_Index.
        /// An empty dtList adds no row.
        /// </summary>
        private static void set_M_BaseInfo(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                // NewRow returns a detached row with the table's columns. Cells left unassigned
                // export as empty fields.
                DataRow row = m_BaseInfo.NewRow();
                // dateNext is a copy of dateStar that is used only for the month bounds below.
                DateTime dateNext = dateStar;
                string strYear = "", strDate = "";
                strYear = dateNext.Year.ToString();
                strDate = dateNext.Month.ToString();
                // strDate ends up as the plain month number, because one is added here and taken
                // away three lines later. Month 3 stays '3' and goes into the SQL without a
                // leading zero.
                strDate = Convert.ToString(int.Parse(strDate) + 1);
                DateTime dateEnd = new DateTime();
                // Last day of dateStar's month: day 1, plus one month, minus one day. For month 2
                // of a leap year this gives day 29. For month 12 the step goes into the next
                // year's January and the minus one day lands back on December 31.
                dateEnd = new DateTime(dateNext.Year, dateNext.Month, 1).AddMonths(1).AddDays(-1);
                strDate = Convert.ToString(int.Parse(strDate) - 1);
                // Selects visits whose records were created strictly after midnight on day 1 and
                // strictly before 23:59:59 on the last day, grouped by visit_id so each visit
                // appears once. The end date comes from ToShortDateString and is parsed with the
                // YYYY-MM-DD mask, so the query expects the machine's short date format to be
                // year-month-day. The patient ID goes through SqlValue.Quote before being placed
                // in quotes.
                string strSql = "select visit_id from mr_file_index where patient_id = '" + SqlValue.Quote(strPatientID) + "' and create_date_time > to_date('" + strYear + "-" + strDate + "-1 00:00:00','YYYY-MM-DD HH24:MI:SS') and create_date_time < to_date('" + dateEnd.ToShortDateString() + " 23:59:59','YYYY-MM-DD HH24:MI:SS') group by visit_id";
                // Only the first DataTable of the returned DataSet is read.
                DataTable dtIndex = DALUse.Query(strSql).Tables[0];
                // intNum is the number of distinct visits found for the month. The array holds
                // them in query order until it is sorted.
                int intNum = dtIndex.Rows.Count;
                int[] intList = new int[intNum];
                for (int j = 0; j < dtIndex.Rows.Count; j++)
                {
                    // Each VISIT_ID is converted from its string form and must hold an integer.
                    intList[j] = Convert.ToInt32(dtIndex.Rows[j]["VISIT_ID"].ToString());
                }
                // Bubble sort into ascending order; each outer pass moves the largest remaining ID
                // to the end. Example: [5, 3, 7] becomes [3, 5, 7] after the first pass swaps 5
                // and 3, and the second pass changes nothing. With zero or one ID the outer loop
                // does not run.
                for (int a = 0; a < intList.Length - 1; a++)
                {
                    for (int b = 0; b < intList.Length - a - 1; b++)
                    {
                        if (intList[b] > intList[b + 1])
                        {
                            int intj = intList[b];
                            intList[b] = intList[b + 1];
                            intList[b + 1] = intj;
                        }
                    }
                }
                // Example: with sorted IDs [3, 5, 7] and intVisitID 5, the column gets '2',
                // because this is the second visit with records in the month. If intVisitID is not
                // in the list, or the list is empty, the column stays unset.
                if (intList.Length > 0)
                {
                    for (int k = 0; k < intList.Length; k++)
                    {
                        if (intVisitID == intList[k])
                        {
                            row["本月住院次数"] = (k + 1).ToString();
                        }
                    }
                }
                // Default outcome code 3, kept when the batch has no 104病历转归 element. That
                // element's handler also falls back to 3 for any text it does not list.
                row["疾病转归"] = "3";
                foreach (DataRow itemRow in dtList.Rows)
                {
                    // Each element name selects one column. Names not listed are ignored, and when
                    // a name appears more than once, its last occurrence in dtList wins.
                    switch (itemRow["ELEM_NAME"].ToString())
                    {
                        case "03报告日期":
                            {
                                // The report date fills both survey dates in yyyy-MM-dd form, and
                                // its text must parse as a date. A 10感染日期 element later in dtList
                                // overwrites the registration date; one earlier in dtList is
                                // overwritten by this case.
                                row["调查表时间"] = Convert.ToDateTime(itemRow["ELEM_TEXT"].ToString()).ToString("yyyy-MM-dd");
                                row["调查表登记日期"] = Convert.ToDateTime(itemRow["ELEM_TEXT"].ToString()).ToString("yyyy-MM-dd");
                                break;
                            }
                        case "01标准科室":
                            {
                                // Both 01标准科室 and 01报告科室 write 院内科别, so whichever comes later in
                                // dtList sets the column.
                                row["院内科别"] = itemRow["ELEM_TEXT"].ToString();
                                break;
                            }
                        case "01报告科室":
                            {
                                string strSql1 = "";
                                // Looks up the DEPT_NAME_MINKE value for the reporting
                                // department's name and uses the first row found. The name must
                                // exist in DEPT_DICT, because reading Rows[0] of an empty result
                                // throws.
                                strSql1 = "select DEPT_NAME_MINKE FROM DEPT_DICT WHERE DEPT_NAME ='" + SqlValue.Quote(itemRow["ELEM_TEXT"].ToString()) + "'";
                                DataTable dt = DALUse.Query(strSql1).Tables[0];
                                row["院内科别"] = dt.Rows[0][0].ToString();
                                break;
                            }
                        case "10感染日期":
                            {
                                row["调查表登记日期"] = Convert.ToDateTime(itemRow["ELEM_TEXT"].ToString()).ToString("yyyy-MM-dd");
                                break;
                            }
                        case "02报告人":
                            {
                                // Reporter, record number, name, sex and bed number are copied
                                // from the element text without change.
                                row["调查者"] = itemRow["ELEM_TEXT"].ToString();
                                break;
                            }
                        case "05病历号":
                            {
                                row["病历号"] = itemRow["ELEM_TEXT"].ToString();
                                break;
                            }
                        case "04患者姓名":
                            {
                                row["姓名"] = itemRow["ELEM_TEXT"].ToString();
                                break;
                            }
                        case "06性别":
                            {
                                row["性别"] = itemRow["ELEM_TEXT"].ToString();
                                break;
                            }
                        case "07年龄":
                            {
                                // A positive whole number is kept with 岁 appended, so '45' becomes
                                // '45岁'. Zero or a negative value falls back to computing the age
                                // from the birth date in pat_master_index, joined to PAT_VISIT for
                                // this visit. The text must parse as an Int32, so an empty or
                                // non-numeric text throws FormatException.
                                if (Convert.ToInt32(itemRow["ELEM_TEXT"].ToString()) > 0)
                                {
                                    row["年龄"] = itemRow["ELEM_TEXT"].ToString() + "岁";
                                }
                                else
                                {
                                    string strSql2 = "";
                                    strSql2 = "select a.DATE_OF_BIRTH FROM pat_master_index a,PAT_VISIT b WHERE a.PATIENT_ID=b.PATIENT_ID AND b.PATIENT_ID='" + SqlValue.Quote(strPatientID) + "' AND b.VISIT_ID=" + intVisitID;
                                    DataTable dtAge = DALUse.Query(strSql2).Tables[0];
                                    // If no birth-date row is found, the age column stays unset.
                                    if (dtAge.Rows.Count > 0)
                                    {
                                        // GetAge receives the server's current time first and the
                                        // birth date second. Its result is stored as returned;
                                        // this branch adds no 岁 suffix itself.
                                        row["年龄"] = EmrSysCom.EmrSysPubFunction.GetAge(EmrSysCom.EmrSysPubFunction.getServerNow(), Convert.ToDateTime(dtAge.Rows[0][0].ToString()));
                                    }
                                }
                                break;
                            }
                        case "32床位号":
                            {
                                row["床位号"] = itemRow["ELEM_TEXT"].ToString();
                                break;
                            }
                        case "08入院日期":
                            {
                                // The admission date is reparsed and written with the literal
                                // pattern yyyy-MM-dd, so unlike the ToShortDateString dates in
                                // other tables its separators do not depend on culture.
                                row["入院日期"] = Convert.ToDateTime(itemRow["ELEM_TEXT"].ToString()).ToString("yyyy-MM-dd");
                                break;
                            }
                        case "08出院日期":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                }
                                else
                                {
                                    string strSql3 = "";
                                    // When the form leaves the discharge date empty, it is read
                                    // from PAT_VISIT for this patient and visit and written as
                                    // yyyy-MM-dd. A visit with no discharge time leaves the column
                                    // unset.
                                    strSql3 = "select DISCHARGE_DATE_TIME from pat_visit where patient_id='" + SqlValue.Quote(strPatientID) + "' and visit_id=" + intVisitID;
                                    DataTable dtD = DALUse.Query(strSql3).Tables[0];
                                    if (dtD.Rows.Count > 0)
                                    {
                                        DataRow rowD = dtD.Rows[0];
                                        if (!string.IsNullOrEmpty(rowD["DISCHARGE_DATE_TIME"].ToString()))
                                        {
                                            row["出院日期"] = Convert.ToDateTime(rowD["DISCHARGE_DATE_TIME"].ToString()).ToString("yyyy-MM-dd");
                                        }
                                    }
                                }
                                break;
                            }
                        case "33医院感染":
                            {
                                // Yes and no map to 1 and 0; any other text, including an empty
                                // one, leaves the column unset. The same pattern follows for 漏报病人,
                                // 手术, 病原学检测 and 抗生素使用, and with 有 and 无 in place of yes and no for
                                // 不良反应 and 二重感染.
                                if (itemRow["ELEM_TEXT"].ToString() == "是")
                                {
                                    row["医院感染"] = "1";
                                }
                                else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                {
                                    row["医院感染"] = "0";
                                }
                                break;
                            }
                        case "34漏报病人":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() == "是")
                                {
                                    row["漏报病人"] = "1";
                                }
                                else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                {
                                    row["漏报病人"] = "0";
                                }
                                break;
                            }
                        case "35调查方式":
                            {
                                // Survey method codes: 前瞻 gives 1 and 回顾 gives 2. Any other text
                                // leaves the column unset.
                                if (itemRow["ELEM_TEXT"].ToString() == "前瞻")
                                {
                                    row["调查方式"] = "1";
                                }
                                else if (itemRow["ELEM_TEXT"].ToString() == "回顾")
                                {
                                    row["调查方式"] = "2";
                                }
                                break;
                            }
                        case "104病历转归":
                            {
                                // Outcome codes: 治愈 1, 好转 2, 无变化 3, 恶化 4, 死亡 5. The text 转归 and
                                // every unlisted text give 3, the same value as the default set
                                // before the loop.
                                if (itemRow["ELEM_TEXT"].ToString() != "转归")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "治愈")
                                    {
                                        row["疾病转归"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "好转")
                                    {
                                        row["疾病转归"] = "2";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "无变化")
                                    {
                                        row["疾病转归"] = "3";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "恶化")
                                    {
                                        row["疾病转归"] = "4";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "死亡")
                                    {
                                        row["疾病转归"] = "5";
                                    }
                                    else
                                    {
                                        row["疾病转归"] = "3";
                                    }
                                }
                                else
                                {
                                    row["疾病转归"] = "3";
                                }
                                break;
                            }
                        case "105死亡关系":
                            {
                                // Relation-to-death codes: 直接 1, 间接 2, 无关 0. Unlisted texts leave
                                // the column unset.
                                if (itemRow["ELEM_TEXT"].ToString() == "直接")
                                {
                                    row["与死亡关系"] = "1";
                                }
                                else if (itemRow["ELEM_TEXT"].ToString() == "间接")
                                {
                                    row["与死亡关系"] = "2";
                                }
                                else if (itemRow["ELEM_TEXT"].ToString() == "无关")
                                {
                                    row["与死亡关系"] = "0";
                                }
                                break;
                            }
                        case "84手术情况":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() == "是")
                                {
                                    row["手术"] = "1";
                                }
                                else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                {
                                    row["手术"] = "0";
                                }
                                break;
                            }
                        case "13病原学检查":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() == "是")
                                {
                                    row["病原学检测"] = "1";
                                }
                                else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                {
                                    row["病原学检测"] = "0";
                                }
                                break;
                            }
                        case "69使用抗菌药物":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() == "是")
                                {
                                    row["抗生素使用"] = "1";
                                }
                                else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                {
                                    row["抗生素使用"] = "0";
                                }
                                break;
                            }
                        case "70不良反应":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() == "有")
                                {
                                    row["不良反应"] = "1";
                                }
                                else if (itemRow["ELEM_TEXT"].ToString() == "无")
                                {
                                    row["不良反应"] = "0";
                                }
                                break;
                            }
                        case "71二重感染":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() == "有")
                                {
                                    row["二重感染"] = "1";
                                }
                                else if (itemRow["ELEM_TEXT"].ToString() == "无")
                                {
                                    row["二重感染"] = "0";
                                }
                                break;
                            }
                    }
                }
                // The row is added once, after all elements have been read. This method never
                // clears the table itself, so the single-row rule depends on the row-count check
                // in setAllDataTable and the Clear in setByM_BaseInfo.
                m_BaseInfo.Rows.Add(row);
            }
        }

        /// <summary>
        /// Adds one row per filled admission-diagnosis slot and prefers the slot's code over its
        /// text. A slot counts as filled when its diagnosis element differs from 诊断1, 诊断2 or 诊断3.
        /// The slot's code element is then looked up. A code different from 编码N is stored; a code
        /// equal to 编码N stores the diagnosis text instead. A slot whose code element is absent from
        /// dtList adds nothing. Example: slot 1 with text 'A' and code 'K1' adds 'K1'; with the
        /// code 编码1 it adds 'A'.
        /// </summary>
        private static void set_M_BaseDiagnosis(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region 疾病诊断
                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "09入院主要诊断":
                            {
                                // Slot 1 pairs the diagnosis 09入院主要诊断 with the code 37诊断编码1. Every
                                // repeat of either element in dtList adds another row, because
                                // each match in the inner loops appends.
                                if (item1["ELEM_TEXT"].ToString() != "诊断1")
                                {
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "37诊断编码1":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "编码1")
                                                    {
                                                        DataRow row = m_BaseDiagnosis.NewRow();
                                                        row["疾病诊断"] = item2["ELEM_TEXT"].ToString();
                                                        m_BaseDiagnosis.Rows.Add(row);
                                                    }
                                                    else
                                                    {
                                                        // Fallback when the code equals 编码1: the diagnosis
                                                        // text itself is stored. This rescan finds the same
                                                        // diagnosis element the outer loop is on.
                                                        foreach (DataRow item3 in dtList.Rows)
                                                        {
                                                            switch (item3["ELEM_NAME"].ToString())
                                                            {
                                                                case "09入院主要诊断":
                                                                    {
                                                                        DataRow row = m_BaseDiagnosis.NewRow();
                                                                        row["疾病诊断"] = item3["ELEM_TEXT"].ToString();
                                                                        m_BaseDiagnosis.Rows.Add(row);
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                                break;
                            }
                        case "38主要诊断2":
                            {
                                // Slot 2 pairs 38主要诊断2 with 39诊断编码2 and follows the same rules as
                                // slot 1.
                                if (item1["ELEM_TEXT"].ToString() != "诊断2")
                                {
                                    foreach (DataRow item4 in dtList.Rows)
                                    {
                                        switch (item4["ELEM_NAME"].ToString())
                                        {
                                            case "39诊断编码2":
                                                {
                                                    if (item4["ELEM_TEXT"].ToString() != "编码2")
                                                    {
                                                        DataRow row = m_BaseDiagnosis.NewRow();
                                                        row["疾病诊断"] = item4["ELEM_TEXT"].ToString();
                                                        m_BaseDiagnosis.Rows.Add(row);
                                                    }
                                                    else
                                                    {
                                                        foreach (DataRow item5 in dtList.Rows)
                                                        {
                                                            switch (item5["ELEM_NAME"].ToString())
                                                            {
                                                                case "38主要诊断2":
                                                                    {
                                                                        DataRow row = m_BaseDiagnosis.NewRow();
                                                                        row["疾病诊断"] = item5["ELEM_TEXT"].ToString();
                                                                        m_BaseDiagnosis.Rows.Add(row);
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                                break;
                            }
                        case "39主要诊断3":
                            {
                                // Slot 3 pairs 39主要诊断3 with 40诊断编码3. The prefix 39 also starts
                                // slot 2's code element, so matching relies on the full element
                                // name and not the number.
                                if (item1["ELEM_TEXT"].ToString() != "诊断3")
                                {
                                    foreach (DataRow item6 in dtList.Rows)
                                    {
                                        switch (item6["ELEM_NAME"].ToString())
                                        {
                                            case "40诊断编码3":
                                                {
                                                    if (item6["ELEM_TEXT"].ToString() != "编码3")
                                                    {
                                                        DataRow row = m_BaseDiagnosis.NewRow();
                                                        row["疾病诊断"] = item6["ELEM_TEXT"].ToString();
                                                        m_BaseDiagnosis.Rows.Add(row);
                                                    }
                                                    else
                                                    {
                                                        foreach (DataRow item7 in dtList.Rows)
                                                        {
                                                            switch (item7["ELEM_NAME"].ToString())
                                                            {
                                                                case "39主要诊断3":
                                                                    {
                                                                        DataRow row = m_BaseDiagnosis.NewRow();
                                                                        row["疾病诊断"] = item7["ELEM_TEXT"].ToString();
                                                                        m_BaseDiagnosis.Rows.Add(row);
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Adds one surgery row per filled slot, at most three per batch. A slot is filled when its
        /// name element is not the string 手术名称. Its row is then built by rescanning all of dtList
        /// for that slot's own element names, so the order of elements in the batch does not
        /// matter. Slot 1 uses the unnumbered names 20手术名称, 21切口类型, 22麻醉方式, 23手术开始时间 and 24手术结束时间
        /// alongside the numbered type, doctor and healing elements.
        /// </summary>
        private static void set_M_Operation(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region 手术
                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "20手术名称":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "手术名称")
                                {
                                    DataRow row = m_Operation.NewRow();
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "20手术名称":
                                                {
                                                    row["手术名称"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "85手术类型1":
                                                {
                                                    // Surgery type codes: 急诊 and 损伤 both give 1, 择期
                                                    // gives 0, and any other text leaves 急诊手术 unset.
                                                    if (item2["ELEM_TEXT"].ToString() == "急诊")
                                                    {
                                                        row["急诊手术"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "择期")
                                                    {
                                                        row["急诊手术"] = "0";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "损伤")
                                                    {
                                                        row["急诊手术"] = "1";
                                                    }
                                                    break;
                                                }
                                            case "23手术开始时间":
                                                {
                                                    // Start and end times are copied as the form text,
                                                    // unlike the reformatted date columns in other
                                                    // tables.
                                                    row["手术开始时间"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "24手术结束时间":
                                                {
                                                    row["手术结束时间"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "86手术医生1":
                                                {
                                                    // The string 医生 is not copied, so that text leaves
                                                    // the doctor column unset.
                                                    if (item2["ELEM_TEXT"].ToString() != "医生")
                                                    {
                                                        row["手术医生"] = item2["ELEM_TEXT"].ToString();
                                                    }
                                                    break;
                                                }
                                            case "22麻醉方式":
                                                {
                                                    // Anaesthesia codes: 无 0, 全麻 1, 复合麻醉 2, 硬膜外麻 3, 其它
                                                    // 4, 局部麻醉 5. Any other text leaves the column unset.
                                                    if (item2["ELEM_TEXT"].ToString() == "无")
                                                    {
                                                        row["麻醉方式"] = "0";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "全麻")
                                                    {
                                                        row["麻醉方式"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "复合麻醉")
                                                    {
                                                        row["麻醉方式"] = "2";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "硬膜外麻")
                                                    {
                                                        row["麻醉方式"] = "3";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "其它")
                                                    {
                                                        row["麻醉方式"] = "4";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "局部麻醉")
                                                    {
                                                        row["麻醉方式"] = "5";
                                                    }
                                                    break;
                                                }
                                            case "21切口类型":
                                                {
                                                    // Incision class codes run from 0 to 4. The texts
                                                    // must match exactly, including the Roman-numeral
                                                    // characters and the full-width parentheses, or the
                                                    // column stays unset.
                                                    if (item2["ELEM_TEXT"].ToString() == "无")
                                                    {
                                                        row["切口类型"] = "0";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "Ⅰ类（清洁）")
                                                    {
                                                        row["切口类型"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "Ⅱ类（清洁污染）")
                                                    {
                                                        row["切口类型"] = "2";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "Ⅲ类（污染）")
                                                    {
                                                        row["切口类型"] = "3";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "Ⅳ类（污秽-感染切口）")
                                                    {
                                                        row["切口类型"] = "4";
                                                    }
                                                    break;
                                                }
                                            case "87愈合情况1":
                                                {
                                                    // Healing grades 甲, 乙 and 丙 map to 1, 2 and 3; any
                                                    // other text leaves the column unset.
                                                    if (item2["ELEM_TEXT"].ToString() == "甲")
                                                    {
                                                        row["愈合情况"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "乙")
                                                    {
                                                        row["愈合情况"] = "2";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "丙")
                                                    {
                                                        row["愈合情况"] = "3";
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    // 切口感染 is set to '0' on every surgery row after the scan,
                                    // whatever the batch contains.
                                    row["切口感染"] = "0";
                                    m_Operation.Rows.Add(row);
                                }
                                break;
                            }
                        case "88手术名称2":
                            {
                                // Slot 2 reads the elements numbered 88 to 95. Its name check uses
                                // the same string 手术名称 as slot 1.
                                if (item1["ELEM_TEXT"].ToString() != "手术名称")
                                {
                                    DataRow row = m_Operation.NewRow();
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "88手术名称2":
                                                {
                                                    row["手术名称"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "89手术类型2":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "急诊")
                                                    {
                                                        row["急诊手术"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "择期")
                                                    {
                                                        row["急诊手术"] = "0";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "损伤")
                                                    {
                                                        row["急诊手术"] = "1";
                                                    }
                                                    break;
                                                }
                                            case "90手术开始时间2":
                                                {
                                                    row["手术开始时间"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "91手术结束时间2":
                                                {
                                                    row["手术结束时间"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "92手术医生2":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "医生")
                                                    {
                                                        row["手术医生"] = item2["ELEM_TEXT"].ToString();
                                                    }
                                                    break;
                                                }
                                            case "93手术麻醉方式2":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "无")
                                                    {
                                                        row["麻醉方式"] = "0";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "全麻")
                                                    {
                                                        row["麻醉方式"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "复合麻醉")
                                                    {
                                                        row["麻醉方式"] = "2";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "硬膜外麻")
                                                    {
                                                        row["麻醉方式"] = "3";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "其它")
                                                    {
                                                        row["麻醉方式"] = "4";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "局部麻醉")
                                                    {
                                                        row["麻醉方式"] = "5";
                                                    }
                                                    break;
                                                }
                                            case "94手术切口类型2":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "无")
                                                    {
                                                        row["切口类型"] = "0";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "Ⅰ类（清洁）")
                                                    {
                                                        row["切口类型"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "Ⅱ类（清洁污染）")
                                                    {
                                                        row["切口类型"] = "2";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "Ⅲ类（污染）")
                                                    {
                                                        row["切口类型"] = "3";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "Ⅳ类（污秽-感染切口）")
                                                    {
                                                        row["切口类型"] = "4";
                                                    }
                                                    break;
                                                }
                                            case "95手术愈合情况2":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "甲")
                                                    {
                                                        row["愈合情况"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "乙")
                                                    {
                                                        row["愈合情况"] = "2";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "丙")
                                                    {
                                                        row["愈合情况"] = "3";
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    row["切口感染"] = "0";
                                    m_Operation.Rows.Add(row);
                                }
                                break;
                            }
                        case "96手术名称3":
                            {
                                // Slot 3 reads the elements numbered 96 to 103, with the same
                                // mappings as the other slots.
                                if (item1["ELEM_TEXT"].ToString() != "手术名称")
                                {
                                    DataRow row = m_Operation.NewRow();
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "96手术名称3":
                                                {
                                                    row["手术名称"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "97手术类型3":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "急诊")
                                                    {
                                                        row["急诊手术"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "择期")
                                                    {
                                                        row["急诊手术"] = "0";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "损伤")
                                                    {
                                                        row["急诊手术"] = "1";
                                                    }
                                                    break;
                                                }
                                            case "98手术开始时间3":
                                                {
                                                    row["手术开始时间"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "99手术结束时间3":
                                                {
                                                    row["手术结束时间"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "100手术医生3":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "医生")
                                                    {
                                                        row["手术医生"] = item2["ELEM_TEXT"].ToString();
                                                    }
                                                    break;
                                                }
                                            case "101手术麻醉方式3":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "无")
                                                    {
                                                        row["麻醉方式"] = "0";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "全麻")
                                                    {
                                                        row["麻醉方式"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "复合麻醉")
                                                    {
                                                        row["麻醉方式"] = "2";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "硬膜外麻")
                                                    {
                                                        row["麻醉方式"] = "3";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "其它")
                                                    {
                                                        row["麻醉方式"] = "4";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "局部麻醉")
                                                    {
                                                        row["麻醉方式"] = "5";
                                                    }
                                                    break;
                                                }
                                            case "102手术切口类型3":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "无")
                                                    {
                                                        row["切口类型"] = "0";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "Ⅰ类（清洁）")
                                                    {
                                                        row["切口类型"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "Ⅱ类（清洁污染）")
                                                    {
                                                        row["切口类型"] = "2";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "Ⅲ类（污染）")
                                                    {
                                                        row["切口类型"] = "3";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "Ⅳ类（污秽-感染切口）")
                                                    {
                                                        row["切口类型"] = "4";
                                                    }
                                                    break;
                                                }
                                            case "103手术愈合情况3":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "甲")
                                                    {
                                                        row["愈合情况"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "乙")
                                                    {
                                                        row["愈合情况"] = "2";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "丙")
                                                    {
                                                        row["愈合情况"] = "3";
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    row["切口感染"] = "0";
                                    m_Operation.Rows.Add(row);
                                }
                                break;
                            }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Turns the 12易感因素选项 element into one row per item. The text is split on the ideographic
        /// enumeration comma '、', so 'A、B、C' adds the three rows 'A', 'B' and 'C'. A text equal to
        /// the element's own name adds nothing. An empty text still splits into one empty piece and
        /// gives one row with an empty value, and two adjacent commas give an empty row between
        /// their neighbours. A repeated element repeats its rows.
        /// </summary>
        private static void set_M_RiskFactor(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                DataRow row;
                foreach (DataRow itemRow in dtList.Rows)
                {
                    switch (itemRow["ELEM_NAME"].ToString())
                    {
                        case "12易感因素选项":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "12易感因素选项")
                                {
                                    // Split keeps the pieces exactly as written, so spaces around
                                    // an item stay part of that row's value.
                                    string[] str = itemRow["ELEM_TEXT"].ToString().Split(new char[] { '、' });
                                    if (str.Length > 0)
                                    {
                                        for (int j = 0; j < str.Length; j++)
                                        {
                                            row = m_RiskFactor.NewRow();
                                            row["易感因素"] = str[j];
                                            m_RiskFactor.Rows.Add(row);
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the split-per-item rule of set_M_RiskFactor to the 17介入性操作选项 element and writes
        /// each piece to 侵害性操作. Example: 'X、Y' adds the rows 'X' and 'Y'. A text equal to the
        /// element's own name adds none.
        /// </summary>
        private static void set_M_QinHaiXingCaoZuo(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                DataRow row;
                foreach (DataRow itemRow in dtList.Rows)
                {
                    switch (itemRow["ELEM_NAME"].ToString())
                    {
                        case "17介入性操作选项":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "17介入性操作选项")
                                {
                                    string[] str = itemRow["ELEM_TEXT"].ToString().Split('、');
                                    for (int j = 0; j < str.Length; j++)
                                    {
                                        row = m_QinHaiXingCaoZuo.NewRow();
                                        row["侵害性操作"] = str[j];
                                        m_QinHaiXingCaoZuo.Rows.Add(row);
                                    }
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one row per infection-site slot whose site text is not blank after trimming. Each
        /// row takes the slot's site, date and diagnosis from elements found by rescanning dtList.
        /// Dates are parsed with Convert.ToDateTime and stored with ToShortDateString, so the
        /// stored format follows the current culture and a text that does not parse throws
        /// FormatException. A missing date element leaves the date column unset.
        /// </summary>
        private static void set_M_GanRanBuWei(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region 感染部位及感染部位的相关操作
                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "41感染部位1":
                            {
                                // Trim means a site text made only of spaces counts as unfilled
                                // and adds no row.
                                if (item1["ELEM_TEXT"].ToString().Trim() != "")
                                {
                                    DataRow row = m_GanRanBuWei.NewRow();

                                    DateTime date = new DateTime();

                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "41感染部位1":
                                                {
                                                    row["感染部位"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "10感染日期":
                                                {
                                                    // Slot 1 reads the shared 10感染日期 element and parses
                                                    // only its first ten characters, so a text that also
                                                    // carries a time keeps the day alone. That text must
                                                    // have at least ten characters. Slots 2 and 3 parse
                                                    // their whole date text.
                                                    date = Convert.ToDateTime(item2["ELEM_TEXT"].ToString().Substring(0, 10));
                                                    row["感染日期"] = date.ToShortDateString();

                                                    break;
                                                }
                                            case "11感染诊断":
                                                {
                                                    row["感染诊断"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                        }
                                    }
                                    m_GanRanBuWei.Rows.Add(row);
                                }
                                break;
                            }
                        case "42感染部位2":
                            {
                                // Slot 2 combines 42感染部位2 with 43感染日期2 and 44感染诊断2.
                                if (item1["ELEM_TEXT"].ToString().Trim() != "")
                                {
                                    DataRow row = m_GanRanBuWei.NewRow();

                                    DateTime date = new DateTime();

                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "42感染部位2":
                                                {
                                                    row["感染部位"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "43感染日期2":
                                                {
                                                    date = Convert.ToDateTime(item2["ELEM_TEXT"].ToString());
                                                    row["感染日期"] = date.ToShortDateString();


                                                    break;
                                                }
                                            case "44感染诊断2":
                                                {
                                                    row["感染诊断"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                        }
                                    }
                                    m_GanRanBuWei.Rows.Add(row);
                                }
                                break;
                            }
                        case "106感染部位3":
                            {
                                // Slot 3 combines 106感染部位3 with 107感染日期3 and 108感染诊断3.
                                if (item1["ELEM_TEXT"].ToString().Trim() != "")
                                {
                                    DataRow row = m_GanRanBuWei.NewRow();

                                    DateTime date = new DateTime();

                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "106感染部位3":
                                                {
                                                    row["感染部位"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "107感染日期3":
                                                {
                                                    date = Convert.ToDateTime(item2["ELEM_TEXT"].ToString());
                                                    row["感染日期"] = date.ToShortDateString();
                                                    break;
                                                }
                                            case "108感染诊断3":
                                                {
                                                    row["感染诊断"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                        }
                                    }
                                    m_GanRanBuWei.Rows.Add(row);
                                }
                                break;
                            }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Adds two rows, and every column of both takes the ELEM_TEXT of dtList's first row;
        /// element names are not consulted. An empty dtList adds nothing.
        /// </summary>
        private static void set_M_GanRanXiangGuanCaoZuo(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                DataRow row = m_GanRanXiangGuanCaoZuo.NewRow();
                row["感染部位"] = dtList.Rows[0]["ELEM_TEXT"].ToString();
                row["感染日期"] = dtList.Rows[0]["ELEM_TEXT"].ToString();
                row["侵害性操作"] = dtList.Rows[0]["ELEM_TEXT"].ToString();
                m_GanRanXiangGuanCaoZuo.Rows.Add(row);
                row = m_GanRanXiangGuanCaoZuo.NewRow();
                row["感染部位"] = dtList.Rows[0]["ELEM_TEXT"].ToString();
                row["感染日期"] = dtList.Rows[0]["ELEM_TEXT"].ToString();
                row["侵害性操作"] = dtList.Rows[0]["ELEM_TEXT"].ToString();
                m_GanRanXiangGuanCaoZuo.Rows.Add(row);
            }
        }

        /// <summary>
        /// Adds one row per specimen slot whose specimen text is not the string 标本. Each slot's row
        /// is built from its own numbered elements: 45 to 49 for slot 1, 53 to 57 for slot 2 and 61
        /// to 65 for slot 3. The send date is parsed and stored as a culture-dependent short date,
        /// and a text that does not parse throws. The test method and result are stored as codes.
        /// </summary>
        private static void set_M_BiaoBenJianCe(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region 标本
                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "45标本1":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "标本")
                                {
                                    DateTime date = new DateTime();

                                    DataRow row = m_BiaoBenJianCe.NewRow();

                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "45标本1":
                                                {
                                                    row["标本"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "46标本1感染部位":
                                                {
                                                    row["感染部位"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "47标本1送检日期":
                                                {
                                                    date = Convert.ToDateTime(item2["ELEM_TEXT"].ToString());
                                                    row["送检日期"] = date.ToShortDateString();
                                                    break;
                                                }
                                            case "48标本1检验方法":
                                                {
                                                    // Test method codes: 镜检 1, 培养 2, 血清学 3. The string
                                                    // 检验方法 and any unlisted text leave the column unset.
                                                    if (item2["ELEM_TEXT"].ToString() != "检验方法")
                                                    {
                                                        if (item2["ELEM_TEXT"].ToString() == "镜检")
                                                        {
                                                            row["检验方法"] = "1";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "培养")
                                                        {
                                                            row["检验方法"] = "2";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "血清学")
                                                        {
                                                            row["检验方法"] = "3";
                                                        }
                                                    }
                                                    break;
                                                }
                                            case "49标本1检验结果":
                                                {
                                                    // Result codes: '+' gives 1, '-' gives 2 and 无结果
                                                    // gives 0. The string 检验结果 and unlisted texts leave
                                                    // the column unset.
                                                    if (item2["ELEM_TEXT"].ToString() != "检验结果")
                                                    {
                                                        if (item2["ELEM_TEXT"].ToString() == "+")
                                                        {
                                                            row["病原学检验结果"] = "1";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "-")
                                                        {
                                                            row["病原学检验结果"] = "2";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "无结果")
                                                        {
                                                            row["病原学检验结果"] = "0";
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    m_BiaoBenJianCe.Rows.Add(row);
                                }
                                break;
                            }
                        case "53标本2":
                            {
                                // Slot 2 reads elements 53 to 57 under the same rules as slot 1.
                                if (item1["ELEM_TEXT"].ToString() != "标本")
                                {
                                    DateTime date = new DateTime();

                                    DataRow row = m_BiaoBenJianCe.NewRow();

                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "53标本2":
                                                {
                                                    row["标本"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "54标本2感染部位":
                                                {
                                                    row["感染部位"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "55标本2送检日期":
                                                {
                                                    date = Convert.ToDateTime(item2["ELEM_TEXT"].ToString());
                                                    row["送检日期"] = date.ToShortDateString();
                                                    break;
                                                }
                                            case "56标本2检验方法":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "检验方法")
                                                    {
                                                        if (item2["ELEM_TEXT"].ToString() == "镜检")
                                                        {
                                                            row["检验方法"] = "1";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "培养")
                                                        {
                                                            row["检验方法"] = "2";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "血清学")
                                                        {
                                                            row["检验方法"] = "3";
                                                        }
                                                    }
                                                    break;
                                                }
                                            case "57标本2检验结果":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "检验结果")
                                                    {
                                                        if (item2["ELEM_TEXT"].ToString() == "+")
                                                        {
                                                            row["病原学检验结果"] = "1";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "-")
                                                        {
                                                            row["病原学检验结果"] = "2";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "无结果")
                                                        {
                                                            row["病原学检验结果"] = "0";
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    m_BiaoBenJianCe.Rows.Add(row);
                                }
                                break;
                            }
                        case "61标本3":
                            {
                                // Slot 3 reads elements 61 to 65 under the same rules.
                                if (item1["ELEM_TEXT"].ToString() != "标本")
                                {
                                    DateTime date = new DateTime();

                                    DataRow row = m_BiaoBenJianCe.NewRow();

                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "61标本3":
                                                {
                                                    row["标本"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "62标本3感染部位":
                                                {
                                                    row["感染部位"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "63标本3送检日期":
                                                {
                                                    date = Convert.ToDateTime(item2["ELEM_TEXT"].ToString());
                                                    row["送检日期"] = date.ToShortDateString();

                                                    break;
                                                }
                                            case "64标本3检验方法":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "检验方法")
                                                    {
                                                        if (item2["ELEM_TEXT"].ToString() == "镜检")
                                                        {
                                                            row["检验方法"] = "1";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "培养")
                                                        {
                                                            row["检验方法"] = "2";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "血清学")
                                                        {
                                                            row["检验方法"] = "3";
                                                        }
                                                    }
                                                    break;
                                                }
                                            case "65标本3检验结果":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "检验结果")
                                                    {
                                                        if (item2["ELEM_TEXT"].ToString() == "+")
                                                        {
                                                            row["病原学检验结果"] = "1";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "-")
                                                        {
                                                            row["病原学检验结果"] = "2";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "无结果")
                                                        {
                                                            row["病原学检验结果"] = "0";
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    m_BiaoBenJianCe.Rows.Add(row);
                                }
                                break;
                            }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Adds one row per pathogen found on a filled specimen. Each of the three specimen slots
        /// has two pathogen elements, so a batch gives at most six rows. A specimen counts as
        /// filled when its text is not 标本, and a pathogen when its text is not 病原体. Each row copies
        /// the specimen text, its send date and that specimen's sensitivity flag. Example: specimen
        /// 1 with pathogens 'P' and 'Q' and 有 for sensitivity gives two rows that differ only in
        /// 病原体, both with 药敏结果 '1'.
        /// </summary>
        private static void set_M_JianCeBingYuanTi(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region 标本
                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "45标本1":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "标本")
                                {
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "50标本1病原体1":
                                                {
                                                    // Slot 1, first pathogen: a third scan of dtList
                                                    // assembles the row from 45标本1, 47标本1送检日期, 50标本1病原体1
                                                    // and 52标本1药敏结果.
                                                    if (item2["ELEM_TEXT"].ToString() != "病原体")
                                                    {
                                                        DataRow row = m_JianCeBingYuanTi.NewRow();

                                                        DateTime date = new DateTime();

                                                        foreach (DataRow item3 in dtList.Rows)
                                                        {
                                                            switch (item3["ELEM_NAME"].ToString())
                                                            {
                                                                case "45标本1":
                                                                    {
                                                                        row["标本"] = item3["ELEM_TEXT"].ToString();
                                                                        break;
                                                                    }
                                                                case "47标本1送检日期":
                                                                    {
                                                                        // The send date is stored as a short date. A text
                                                                        // that does not parse throws FormatException out of
                                                                        // setAllDataTable; rows already added to either
                                                                        // table stay.
                                                                        date = Convert.ToDateTime(item3["ELEM_TEXT"].ToString());
                                                                        row["送检日期"] = date.ToShortDateString();
                                                                        break;
                                                                    }
                                                                case "50标本1病原体1":
                                                                    {

                                                                        row["病原体"] = item3["ELEM_TEXT"].ToString();


                                                                        break;
                                                                    }
                                                                case "52标本1药敏结果":
                                                                    {
                                                                        // Sensitivity codes: 有 gives 1 and 无 gives 0. The
                                                                        // string 药敏结果 or any unlisted text leaves the column
                                                                        // unset.
                                                                        if (item3["ELEM_TEXT"].ToString() != "药敏结果")
                                                                        {
                                                                            if (item3["ELEM_TEXT"].ToString() == "有")
                                                                            {
                                                                                row["药敏结果"] = "1";
                                                                            }
                                                                            else if (item3["ELEM_TEXT"].ToString() == "无")
                                                                            {
                                                                                row["药敏结果"] = "0";
                                                                            }
                                                                        }
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                        m_JianCeBingYuanTi.Rows.Add(row);
                                                    }
                                                    break;
                                                }
                                            case "51标本1病原体2":
                                                {
                                                    // Slot 1, second pathogen, 51标本1病原体2, with the same
                                                    // specimen, date and sensitivity elements as the
                                                    // first.
                                                    if (item2["ELEM_TEXT"].ToString() != "病原体")
                                                    {
                                                        DataRow row = m_JianCeBingYuanTi.NewRow();

                                                        DateTime date = new DateTime();

                                                        foreach (DataRow item3 in dtList.Rows)
                                                        {
                                                            switch (item3["ELEM_NAME"].ToString())
                                                            {
                                                                case "45标本1":
                                                                    {
                                                                        row["标本"] = item3["ELEM_TEXT"].ToString();
                                                                        break;
                                                                    }
                                                                case "47标本1送检日期":
                                                                    {
                                                                        date = Convert.ToDateTime(item3["ELEM_TEXT"].ToString());
                                                                        row["送检日期"] = date.ToShortDateString();
                                                                        break;
                                                                    }
                                                                case "51标本1病原体2":
                                                                    {
                                                                        row["病原体"] = item3["ELEM_TEXT"].ToString();

                                                                        break;
                                                                    }
                                                                case "52标本1药敏结果":
                                                                    {
                                                                        if (item3["ELEM_TEXT"].ToString() != "药敏结果")
                                                                        {
                                                                            if (item3["ELEM_TEXT"].ToString() == "有")
                                                                            {
                                                                                row["药敏结果"] = "1";
                                                                            }
                                                                            else if (item3["ELEM_TEXT"].ToString() == "无")
                                                                            {
                                                                                row["药敏结果"] = "0";
                                                                            }
                                                                        }
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                        m_JianCeBingYuanTi.Rows.Add(row);
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                                break;
                            }
                        case "53标本2":
                            {
                                // Slot 2 uses 53标本2, 55标本2送检日期, elements 58 and 59 for its two
                                // pathogens, and 60标本2药敏结果.
                                if (item1["ELEM_TEXT"].ToString() != "标本")
                                {
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "58标本2病原体1":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "病原体")
                                                    {
                                                        DataRow row = m_JianCeBingYuanTi.NewRow();

                                                        DateTime date = new DateTime();

                                                        foreach (DataRow item3 in dtList.Rows)
                                                        {
                                                            switch (item3["ELEM_NAME"].ToString())
                                                            {
                                                                case "53标本2":
                                                                    {
                                                                        row["标本"] = item3["ELEM_TEXT"].ToString();
                                                                        break;
                                                                    }
                                                                case "55标本2送检日期":
                                                                    {
                                                                        date = Convert.ToDateTime(item3["ELEM_TEXT"].ToString());
                                                                        row["送检日期"] = date.ToShortDateString();
                                                                        break;
                                                                    }
                                                                case "58标本2病原体1":
                                                                    {

                                                                        row["病原体"] = item3["ELEM_TEXT"].ToString();
                                                                        break;
                                                                    }
                                                                case "60标本2药敏结果":
                                                                    {
                                                                        if (item3["ELEM_TEXT"].ToString() != "药敏结果")
                                                                        {
                                                                            if (item3["ELEM_TEXT"].ToString() == "有")
                                                                            {
                                                                                row["药敏结果"] = "1";
                                                                            }
                                                                            else if (item3["ELEM_TEXT"].ToString() == "无")
                                                                            {
                                                                                row["药敏结果"] = "0";
                                                                            }
                                                                        }
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                        m_JianCeBingYuanTi.Rows.Add(row);
                                                    }
                                                    break;
                                                }
                                            case "59标本2病原体2":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "病原体")
                                                    {
                                                        DataRow row = m_JianCeBingYuanTi.NewRow();

                                                        DateTime date = new DateTime();

                                                        foreach (DataRow item3 in dtList.Rows)
                                                        {
                                                            switch (item3["ELEM_NAME"].ToString())
                                                            {
                                                                case "53标本2":
                                                                    {
                                                                        row["标本"] = item3["ELEM_TEXT"].ToString();
                                                                        break;
                                                                    }
                                                                case "55标本2送检日期":
                                                                    {
                                                                        date = Convert.ToDateTime(item3["ELEM_TEXT"].ToString());
                                                                        row["送检日期"] = date.ToShortDateString();
                                                                        break;
                                                                    }
                                                                case "59标本2病原体2":
                                                                    {

                                                                        row["病原体"] = item3["ELEM_TEXT"].ToString();
                                                                        break;
                                                                    }
                                                                case "60标本2药敏结果":
                                                                    {
                                                                        if (item3["ELEM_TEXT"].ToString() != "药敏结果")
                                                                        {
                                                                            if (item3["ELEM_TEXT"].ToString() == "有")
                                                                            {
                                                                                row["药敏结果"] = "1";
                                                                            }
                                                                            else if (item3["ELEM_TEXT"].ToString() == "无")
                                                                            {
                                                                                row["药敏结果"] = "0";
                                                                            }
                                                                        }
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                        m_JianCeBingYuanTi.Rows.Add(row);
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                                break;
                            }
                        case "61标本3":
                            {
                                // Slot 3 uses 61标本3, 63标本3送检日期, elements 66 and 67 for its two
                                // pathogens, and 68标本3药敏结果.
                                if (item1["ELEM_TEXT"].ToString() != "标本")
                                {
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "66标本3病原体1":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "病原体")
                                                    {
                                                        DataRow row = m_JianCeBingYuanTi.NewRow();

                                                        DateTime date = new DateTime();

                                                        foreach (DataRow item3 in dtList.Rows)
                                                        {
                                                            switch (item3["ELEM_NAME"].ToString())
                                                            {
                                                                case "61标本3":
                                                                    {
                                                                        row["标本"] = item3["ELEM_TEXT"].ToString();
                                                                        break;
                                                                    }
                                                                case "63标本3送检日期":
                                                                    {
                                                                        date = Convert.ToDateTime(item3["ELEM_TEXT"].ToString());
                                                                        row["送检日期"] = date.ToShortDateString();
                                                                        break;
                                                                    }
                                                                case "66标本3病原体1":
                                                                    {

                                                                        row["病原体"] = item3["ELEM_TEXT"].ToString();
                                                                        break;
                                                                    }
                                                                case "68标本3药敏结果":
                                                                    {
                                                                        if (item3["ELEM_TEXT"].ToString() != "药敏结果")
                                                                        {
                                                                            if (item3["ELEM_TEXT"].ToString() == "有")
                                                                            {
                                                                                row["药敏结果"] = "1";
                                                                            }
                                                                            else if (item3["ELEM_TEXT"].ToString() == "无")
                                                                            {
                                                                                row["药敏结果"] = "0";
                                                                            }
                                                                        }
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                        m_JianCeBingYuanTi.Rows.Add(row);
                                                    }
                                                    break;
                                                }
                                            case "67标本3病原体2":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "病原体")
                                                    {
                                                        DataRow row = m_JianCeBingYuanTi.NewRow();

                                                        DateTime date = new DateTime();

                                                        foreach (DataRow item3 in dtList.Rows)
                                                        {
                                                            switch (item3["ELEM_NAME"].ToString())
                                                            {
                                                                case "61标本3":
                                                                    {
                                                                        row["标本"] = item3["ELEM_TEXT"].ToString();
                                                                        break;
                                                                    }
                                                                case "63标本3送检日期":
                                                                    {
                                                                        date = Convert.ToDateTime(item3["ELEM_TEXT"].ToString());
                                                                        row["送检日期"] = date.ToShortDateString();
                                                                        break;
                                                                    }
                                                                case "67标本3病原体2":
                                                                    {

                                                                        row["病原体"] = item3["ELEM_TEXT"].ToString();
                                                                        break;
                                                                    }
                                                                case "68标本3药敏结果":
                                                                    {
                                                                        if (item3["ELEM_TEXT"].ToString() != "药敏结果")
                                                                        {
                                                                            if (item3["ELEM_TEXT"].ToString() == "有")
                                                                            {
                                                                                row["药敏结果"] = "1";
                                                                            }
                                                                            else if (item3["ELEM_TEXT"].ToString() == "无")
                                                                            {
                                                                                row["药敏结果"] = "0";
                                                                            }
                                                                        }
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                        m_JianCeBingYuanTi.Rows.Add(row);
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
                #endregion
            }
        }


        /// <summary>
        /// Adds one row whose five columns all hold the ELEM_TEXT of dtList's first row; element
        /// names are not consulted. An empty dtList adds nothing.
        /// </summary>
        private static void set_M_YaoMinShiYan(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                DataRow row = m_YaoMinShiYan.NewRow();

                row["标本"] = dtList.Rows[0]["ELEM_TEXT"].ToString();
                row["送检日期"] = dtList.Rows[0]["ELEM_TEXT"].ToString();
                row["病原体"] = dtList.Rows[0]["ELEM_TEXT"].ToString();
                row["抗菌药物"] = dtList.Rows[0]["ELEM_TEXT"].ToString();
                row["药敏结果"] = dtList.Rows[0]["ELEM_TEXT"].ToString();
                m_YaoMinShiYan.Rows.Add(row);
            }
        }

        /// <summary>
        /// Adds one row per drug slot whose name is not the string 抗菌药物, at most three per batch.
        /// Slot 1 reads 26, 72, 27, 28, 73, 74 and 01联合用药. Slot 2 reads 29, 75, 30, 31, 76, 77 and
        /// 02联合用药. Slot 3 reads 78 to 83 and 03联合用药. Start and end dates are stored as
        /// culture-dependent short dates.
        /// </summary>
        private static void set_M_KangJunYaoWu(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region M_KangJunYaoWu

                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "26抗生素名1":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "抗菌药物")
                                {
                                    DataRow row = m_KangJunYaoWu.NewRow();
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "26抗生素名1":
                                                {
                                                    row["抗菌药物"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "72给药途径1":
                                                {
                                                    // The string 给药途径 is not copied, so that text leaves
                                                    // the route column unset.
                                                    if (item2["ELEM_TEXT"].ToString() != "给药途径")
                                                    {
                                                        row["给药途径"] = item2["ELEM_TEXT"].ToString();
                                                    }
                                                    break;
                                                }
                                            case "27起始日期1":
                                                {
                                                    DateTime date = new DateTime();

                                                    // The start date is parsed with no emptiness check,
                                                    // so every filled drug slot needs a start-date text
                                                    // that Convert.ToDateTime accepts, or
                                                    // FormatException leaves the setAllDataTable call.
                                                    date = Convert.ToDateTime(item2["ELEM_TEXT"].ToString());
                                                    row["用药起始时间"] = date.ToShortDateString();

                                                    break;
                                                }
                                            case "28终止日期1":
                                                {
                                                    // An empty end date leaves 用药截至时间 unset instead of
                                                    // reaching Convert.ToDateTime.
                                                    if (item2["ELEM_TEXT"].ToString() != "")
                                                    {

                                                        DateTime date = new DateTime();

                                                        date = Convert.ToDateTime(item2["ELEM_TEXT"].ToString());
                                                        row["用药截至时间"] = date.ToShortDateString();
                                                    }
                                                    break;
                                                }
                                            case "73目的1":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "目的")
                                                    {
                                                        // Purpose codes: 治疗 1, 预防 2, 治疗+预防 3, 无指征 0. The
                                                        // string 目的 and unlisted texts leave the column
                                                        // unset.
                                                        if (item2["ELEM_TEXT"].ToString() == "治疗")
                                                        {
                                                            row["目的"] = "1";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "预防")
                                                        {
                                                            row["目的"] = "2";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "治疗+预防")
                                                        {
                                                            row["目的"] = "3";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "无指征")
                                                        {
                                                            row["目的"] = "0";
                                                        }
                                                    }
                                                    break;
                                                }
                                            case "74治疗用药方式1":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "治疗用药方式")
                                                    {
                                                        // Treatment-mode codes: 经验用药 1 and 药敏用药 2; the
                                                        // string 治疗用药方式 and other texts leave the column
                                                        // unset.
                                                        if (item2["ELEM_TEXT"].ToString() == "经验用药")
                                                        {
                                                            row["治疗用药方式"] = "1";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "药敏用药")
                                                        {
                                                            row["治疗用药方式"] = "2";
                                                        }
                                                    }
                                                    break;
                                                }
                                            case "01联合用药":
                                                {
                                                    // Combination codes: 单用 1, 二联 2, 三联 3, 四联 4, 四联以上 5.
                                                    // There is no check against a fixed label here, and
                                                    // any unlisted text leaves the column unset.
                                                    if (item2["ELEM_TEXT"].ToString() == "单用")
                                                    {
                                                        row["联合用药"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "二联")
                                                    {
                                                        row["联合用药"] = "2";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "三联")
                                                    {
                                                        row["联合用药"] = "3";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "四联")
                                                    {
                                                        row["联合用药"] = "4";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "四联以上")
                                                    {
                                                        row["联合用药"] = "5";
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    m_KangJunYaoWu.Rows.Add(row);
                                }
                                break;
                            }
                        case "29抗生素名2":
                            {
                                // Slot 2 reads 29抗生素名2 together with its 75, 30, 31, 76, 77 and
                                // 02联合用药 elements.
                                if (item1["ELEM_TEXT"].ToString() != "抗菌药物")
                                {
                                    DataRow row = m_KangJunYaoWu.NewRow();
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "29抗生素名2":
                                                {
                                                    row["抗菌药物"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "75给药途径2":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "给药途径")
                                                    {
                                                        row["给药途径"] = item2["ELEM_TEXT"].ToString();
                                                    }
                                                    break;
                                                }
                                            case "30起始日期2":
                                                {
                                                    DateTime date = new DateTime();

                                                    date = Convert.ToDateTime(item2["ELEM_TEXT"].ToString());
                                                    row["用药起始时间"] = date.ToShortDateString();

                                                    break;
                                                }
                                            case "31终止日期2":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "")
                                                    {

                                                        DateTime date = new DateTime();

                                                        date = Convert.ToDateTime(item2["ELEM_TEXT"].ToString());
                                                        row["用药截至时间"] = date.ToShortDateString();
                                                    }
                                                    break;
                                                }
                                            case "76目的2":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "目的")
                                                    {
                                                        if (item2["ELEM_TEXT"].ToString() == "治疗")
                                                        {
                                                            row["目的"] = "1";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "预防")
                                                        {
                                                            row["目的"] = "2";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "治疗+预防")
                                                        {
                                                            row["目的"] = "3";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "无指征")
                                                        {
                                                            row["目的"] = "0";
                                                        }
                                                    }
                                                    break;
                                                }
                                            case "77治疗用药方式2":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "治疗用药方式")
                                                    {
                                                        if (item2["ELEM_TEXT"].ToString() == "经验用药")
                                                        {
                                                            row["治疗用药方式"] = "1";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "药敏用药")
                                                        {
                                                            row["治疗用药方式"] = "2";
                                                        }
                                                    }
                                                    break;
                                                }
                                            case "02联合用药":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "单用")
                                                    {
                                                        row["联合用药"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "二联")
                                                    {
                                                        row["联合用药"] = "2";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "三联")
                                                    {
                                                        row["联合用药"] = "3";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "四联")
                                                    {
                                                        row["联合用药"] = "4";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "四联以上")
                                                    {
                                                        row["联合用药"] = "5";
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    m_KangJunYaoWu.Rows.Add(row);
                                }
                                break;
                            }
                        case "78抗菌药物3":
                            {
                                // Slot 3 is keyed on 78抗菌药物3, with 79 to 82 for route, start, end
                                // and purpose.
                                if (item1["ELEM_TEXT"].ToString() != "抗菌药物")
                                {
                                    DataRow row = m_KangJunYaoWu.NewRow();
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "78抗菌药物3":
                                                {
                                                    row["抗菌药物"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "79给药途径3":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "给药途径")
                                                    {
                                                        row["给药途径"] = item2["ELEM_TEXT"].ToString();
                                                    }
                                                    break;
                                                }
                                            case "80起始时间3":
                                                {
                                                    DateTime date = new DateTime();

                                                    date = Convert.ToDateTime(item2["ELEM_TEXT"].ToString());
                                                    row["用药起始时间"] = date.ToShortDateString();

                                                    break;
                                                }
                                            case "81截至时间3":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "")
                                                    {

                                                        DateTime date = new DateTime();

                                                        date = Convert.ToDateTime(item2["ELEM_TEXT"].ToString());
                                                        row["用药截至时间"] = date.ToShortDateString();
                                                    }
                                                    break;
                                                }
                                            case "82目的3":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "目的")
                                                    {
                                                        if (item2["ELEM_TEXT"].ToString() == "治疗")
                                                        {
                                                            row["目的"] = "1";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "预防")
                                                        {
                                                            row["目的"] = "2";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "治疗+预防")
                                                        {
                                                            row["目的"] = "3";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "无指征")
                                                        {
                                                            row["目的"] = "0";
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Slot 3's mode element is 83治疗用药方式, which carries no
                                            // slot number, and its combination element is 03联合用药.
                                            case "83治疗用药方式":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "治疗用药方式")
                                                    {
                                                        if (item2["ELEM_TEXT"].ToString() == "经验用药")
                                                        {
                                                            row["治疗用药方式"] = "1";
                                                        }
                                                        else if (item2["ELEM_TEXT"].ToString() == "药敏用药")
                                                        {
                                                            row["治疗用药方式"] = "2";
                                                        }
                                                    }
                                                    break;
                                                }
                                            case "03联合用药":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "单用")
                                                    {
                                                        row["联合用药"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "二联")
                                                    {
                                                        row["联合用药"] = "2";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "三联")
                                                    {
                                                        row["联合用药"] = "3";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "四联")
                                                    {
                                                        row["联合用药"] = "4";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "四联以上")
                                                    {
                                                        row["联合用药"] = "5";
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    m_KangJunYaoWu.Rows.Add(row);
                                }
                                break;
                            }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Builds one ICU row from the batch and appends it. Department names are copied unless
        /// they equal the fixed strings checked below. Transfer times are copied as the form text
        /// when not blank. The airway state becomes 1 for 带管 and 0 for 不带管. The row is added even
        /// when no element matched, leaving every column unset. This method never clears the table;
        /// the single-row rule rests on setAllDataTable and set_M_BICUBaseInfo.
        /// </summary>
        private static void set_M_ICUBaseInfo(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region 转入转出
                // A single row collects every element, so a repeated element name keeps the value
                // of its last occurrence in dtList.
                DataRow row = m_ICUBaseInfo.NewRow();
                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "01转入科室":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "转入科室")
                                {
                                    row["转入院内科别"] = item1["ELEM_TEXT"].ToString();
                                }
                                break;
                            }
                        case "02转入ICU时间":
                            {
                                // The time text is stored unchanged, which lets set_M_BICUBaseInfo
                                // later read its first ten characters as the day.
                                if (!string.IsNullOrEmpty(item1["ELEM_TEXT"].ToString().Trim()))
                                {
                                    row["入ICU日期"] = item1["ELEM_TEXT"].ToString();
                                }
                                break;
                            }
                        case "01转出科室":
                            {
                                // The transfer-out department is compared with 科室名称, a different
                                // string from the transfer-in check.
                                if (item1["ELEM_TEXT"].ToString() != "科室名称")
                                {
                                    row["转出至院内科别"] = item1["ELEM_TEXT"].ToString();
                                }
                                break;
                            }
                        case "02转出ICU时间":
                            {
                                if (!string.IsNullOrEmpty(item1["ELEM_TEXT"].ToString().Trim()))
                                {
                                    row["转出ICU日期"] = item1["ELEM_TEXT"].ToString();
                                }
                                break;
                            }
                        case "01转出ICU状态":
                            {
                                // The airway state at transfer out and within 48 hours share this
                                // mapping. Other texts leave the column unset.
                                if (item1["ELEM_TEXT"].ToString() == "带管")
                                {
                                    row["转出ICU时状态:气道"] = "1";
                                }
                                else if (item1["ELEM_TEXT"].ToString() == "不带管")
                                {
                                    row["转出ICU时状态:气道"] = "0";
                                }
                                break;
                            }
                        case "02转出ICU48小时状态":
                            {
                                if (item1["ELEM_TEXT"].ToString() == "带管")
                                {
                                    row["转出48小时内状态:气道"] = "1";
                                }
                                else if (item1["ELEM_TEXT"].ToString() == "不带管")
                                {
                                    row["转出48小时内状态:气道"] = "0";
                                }
                                break;
                            }
                        case "系统症状":
                            {
                                // Symptom texts are copied unless they equal their own element
                                // names.
                                if (item1["ELEM_TEXT"].ToString() != "系统症状")
                                {
                                    row["系统症状"] = item1["ELEM_TEXT"].ToString();
                                }
                                break;
                            }
                        case "局部症状":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "局部症状")
                                {
                                    row["局部症状"] = item1["ELEM_TEXT"].ToString();
                                }
                                break;
                            }
                    }
                }
                // Added once per batch, after the whole element list has been read.
                m_ICUBaseInfo.Rows.Add(row);
                #endregion
            }
        }

        /// <summary>
        /// Replaces the stored ICU row when this batch's transfer-in day is later. Both dates are
        /// cut to their first ten characters and parsed, so the comparison is by day. A later day
        /// clears the table and rebuilds it through set_M_ICUBaseInfo; the same or an earlier day
        /// keeps the old row. The stored 入ICU日期 and the batch's 02转入ICU时间 text must each have at
        /// least ten characters, or Substring throws. An empty batch skips the loop and changes
        /// nothing.
        /// </summary>
        private static void set_M_BICUBaseInfo(DataTable dtList)
        {
            #region 转入转出
            foreach (DataRow item1 in dtList.Rows)
            {
                switch (item1["ELEM_NAME"].ToString())
                {
                    case "02转入ICU时间":
                        {
                            DateTime date = Convert.ToDateTime(item1["ELEM_TEXT"].ToString().Substring(0, 10));
                            DateTime newDate = Convert.ToDateTime(m_ICUBaseInfo.Rows[0]["入ICU日期"].ToString().Substring(0, 10));
                            if (date > newDate)
                            {
                                // Clear before rebuilding keeps the table at one row, because
                                // set_M_ICUBaseInfo only appends.
                                m_ICUBaseInfo.Clear();
                                set_M_ICUBaseInfo(dtList);
                            }
                            break;
                        }
                }
            }
            #endregion
        }

        /// <summary>
        /// Adds one row per ICU diagnosis element 01ICU诊断, 02ICU诊断 or 03ICU诊断 whose text is not the
        /// matching string 诊断1, 诊断2 or 诊断3. Unlike set_M_BaseDiagnosis, no code element is
        /// consulted and the text itself is stored. An empty text passes the check and adds an
        /// empty row.
        /// </summary>
        private static void set_M_ICUDiagnosis(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region 疾病诊断
                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "01ICU诊断":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "诊断1")
                                {
                                    DataRow row = m_ICUDiagnosis.NewRow();
                                    row["疾病诊断"] = item1["ELEM_TEXT"].ToString();
                                    m_ICUDiagnosis.Rows.Add(row);
                                }
                                break;
                            }
                        case "02ICU诊断":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "诊断2")
                                {
                                    DataRow row = m_ICUDiagnosis.NewRow();
                                    row["疾病诊断"] = item1["ELEM_TEXT"].ToString();
                                    m_ICUDiagnosis.Rows.Add(row);
                                }
                                break;
                            }
                        case "03ICU诊断":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "诊断3")
                                {
                                    DataRow row = m_ICUDiagnosis.NewRow();
                                    row["疾病诊断"] = item1["ELEM_TEXT"].ToString();
                                    m_ICUDiagnosis.Rows.Add(row);
                                }
                                break;
                            }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Adds one row per central-line slot whose 0N导管类型 text is not the string 导管类型, at most
        /// three per batch. Every field is copied as text, the dates included, except 是否感染, which
        /// becomes 1 for 是 and 0 for 否. The 0N操作者 element fills the 插管者 column.
        /// </summary>
        private static void set_M_JingMaiChaGuan(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region 静脉插管情况
                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "01导管类型":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "导管类型")
                                {
                                    DataRow row = m_JingMaiChaGuan.NewRow();
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "01导管类型":
                                                {
                                                    row["导管类型"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "01导管腔数":
                                                {
                                                    row["导管腔数"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "01部位":
                                                {
                                                    row["部位"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "01插管日期":
                                                {
                                                    row["插管日期"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "01拔管日期":
                                                {
                                                    row["拔管日期"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "01操作者":
                                                {
                                                    row["插管者"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "01置管地点":
                                                {
                                                    row["置管地点"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "01是否感染":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "是")
                                                    {
                                                        row["是否感染"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "否")
                                                    {
                                                        row["是否感染"] = "0";
                                                    }
                                                    break;
                                                }
                                            case "01感染症状":
                                                {
                                                    row["感染症状"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "01感染日期":
                                                {
                                                    row["感染日期"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                        }
                                    }
                                    m_JingMaiChaGuan.Rows.Add(row);
                                }
                                break;
                            }
                        case "02导管类型":
                            {
                                // Slot 2 reads the elements prefixed 02, under the same rules.
                                if (item1["ELEM_TEXT"].ToString() != "导管类型")
                                {
                                    DataRow row = m_JingMaiChaGuan.NewRow();
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "02导管类型":
                                                {
                                                    row["导管类型"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "02导管腔数":
                                                {
                                                    row["导管腔数"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "02部位":
                                                {
                                                    row["部位"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "02插管日期":
                                                {
                                                    row["插管日期"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "02拔管日期":
                                                {
                                                    row["拔管日期"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "02操作者":
                                                {
                                                    row["插管者"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "02置管地点":
                                                {
                                                    row["置管地点"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "02是否感染":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "是")
                                                    {
                                                        row["是否感染"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "否")
                                                    {
                                                        row["是否感染"] = "0";
                                                    }
                                                    break;
                                                }
                                            case "02感染症状":
                                                {
                                                    row["感染症状"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "02感染日期":
                                                {
                                                    row["感染日期"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                        }
                                    }
                                    m_JingMaiChaGuan.Rows.Add(row);
                                }
                                break;
                            }
                        case "03导管类型":
                            {
                                // Slot 3 reads the elements prefixed 03.
                                if (item1["ELEM_TEXT"].ToString() != "导管类型")
                                {
                                    DataRow row = m_JingMaiChaGuan.NewRow();
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "03导管类型":
                                                {
                                                    row["导管类型"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "03导管腔数":
                                                {
                                                    row["导管腔数"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "03部位":
                                                {
                                                    row["部位"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "03插管日期":
                                                {
                                                    row["插管日期"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "03拔管日期":
                                                {
                                                    row["拔管日期"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "03操作者":
                                                {
                                                    row["插管者"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "03置管地点":
                                                {
                                                    row["置管地点"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "03是否感染":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() == "是")
                                                    {
                                                        row["是否感染"] = "1";
                                                    }
                                                    else if (item2["ELEM_TEXT"].ToString() == "否")
                                                    {
                                                        row["是否感染"] = "0";
                                                    }
                                                    break;
                                                }
                                            case "03感染症状":
                                                {
                                                    row["感染症状"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "03感染日期":
                                                {
                                                    row["感染日期"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                        }
                                    }
                                    m_JingMaiChaGuan.Rows.Add(row);
                                }
                                break;
                            }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Builds one urinary-catheter row from the batch and appends it even if no element
        /// matched. Text fields are copied when not blank. Dates are parsed and stored as short
        /// dates unless the trimmed text equals the fixed pattern strings compared below, which
        /// must match character for character, including the full-width space after 年. Any other
        /// date text that does not parse, an empty one included, throws FormatException.
        /// </summary>
        private static void set_M_DaoNiaoGuan(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region 导尿管使用情况
                DataRow row = m_DaoNiaoGuan.NewRow();
                DateTime date = new DateTime();
                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "13导管类型":
                            {
                                if (item1["ELEM_TEXT"].ToString().Trim() != "")
                                {
                                    row["导管类型"] = item1["ELEM_TEXT"].ToString();
                                }
                                break;
                            }
                        case "12留置导尿管时间":
                            {
                                // Trim removes surrounding white space, the full-width space
                                // included, before the comparison, so only the inner spacing of
                                // the pattern has to match.
                                if (item1["ELEM_TEXT"].ToString().Trim() != "年　月  日  时")
                                {
                                    date = Convert.ToDateTime(item1["ELEM_TEXT"].ToString());
                                    row["插管日期"] = date.ToShortDateString();
                                }
                                break;
                            }
                        case "18导尿管拔除时间":
                            {
                                if (item1["ELEM_TEXT"].ToString().Trim() != "年　月  日  时")
                                {
                                    date = Convert.ToDateTime(item1["ELEM_TEXT"].ToString());
                                    row["拔管日期"] = date.ToShortDateString();
                                }
                                break;
                            }
                        case "15操作者":
                            {
                                if (item1["ELEM_TEXT"].ToString().Trim() != "")
                                {
                                    row["插管者"] = item1["ELEM_TEXT"].ToString();
                                }
                                break;
                            }
                        case "14插管地点":
                            {
                                if (item1["ELEM_TEXT"].ToString().Trim() != "")
                                {
                                    row["置管地点"] = item1["ELEM_TEXT"].ToString();
                                }
                                break;
                            }
                        case "21存在泌尿道感染":
                            {
                                // Infection flag: 是 gives 1 and 否 gives 0. A blank or unlisted
                                // text leaves the column unset.
                                if (item1["ELEM_TEXT"].ToString().Trim() != "")
                                {
                                    if (item1["ELEM_TEXT"].ToString() == "是")
                                    {
                                        row["是否感染"] = "1";
                                    }
                                    else if (item1["ELEM_TEXT"].ToString() == "否")
                                    {
                                        row["是否感染"] = "0";
                                    }
                                }
                                break;
                            }
                        case "23感染日期":
                            {
                                // The infection-date pattern has no hour part, unlike the
                                // insertion and removal patterns above.
                                if (item1["ELEM_TEXT"].ToString().Trim() != "年  月  日")
                                {
                                    date = Convert.ToDateTime(item1["ELEM_TEXT"].ToString());
                                    row["感染日期"] = date.ToShortDateString();
                                }
                                break;
                            }
                    }
                }
                // The row is added once per batch, whatever elements were matched.
                m_DaoNiaoGuan.Rows.Add(row);
                #endregion
            }
        }

        /// <summary>
        /// Follows the shape of set_M_DaoNiaoGuan for ventilator use. It writes 13呼吸机类型 into 导管类型
        /// and the start and end times into the insertion and removal date columns. The two time
        /// comparisons are made without Trim, so a text is skipped only when it equals the pattern
        /// including its leading spaces. A 是 for lower respiratory infection also writes 局部症状 into
        /// 感染症状.
        /// </summary>
        private static void set_M_HuXiJi(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region 呼吸机使用情况
                DataRow row = m_HuXiJi.NewRow();
                DateTime date = new DateTime();
                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "13呼吸机类型":
                            {
                                if (item1["ELEM_TEXT"].ToString().Trim() != "")
                                {
                                    row["导管类型"] = item1["ELEM_TEXT"].ToString();
                                }
                                break;
                            }
                        case "12呼吸机启用时间":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "　　年　月  日  时")
                                {
                                    date = Convert.ToDateTime(item1["ELEM_TEXT"].ToString());
                                    row["插管日期"] = date.ToShortDateString();
                                }
                                break;
                            }
                        case "16呼吸机结束时间":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "　　年　月  日  时")
                                {
                                    date = Convert.ToDateTime(item1["ELEM_TEXT"].ToString());
                                    row["拔管日期"] = date.ToShortDateString();
                                }
                                break;
                            }
                        case "29操作者":
                            {
                                if (item1["ELEM_TEXT"].ToString().Trim() != "")
                                {
                                    row["插管者"] = item1["ELEM_TEXT"].ToString();
                                }
                                break;
                            }
                        case "28操作地点":
                            {
                                if (item1["ELEM_TEXT"].ToString().Trim() != "")
                                {
                                    row["置管地点"] = item1["ELEM_TEXT"].ToString();
                                }
                                break;
                            }
                        case "19存在下呼吸道感染":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "")
                                {
                                    // Only the 是 case fills the symptom column; 否 sets the flag
                                    // alone.
                                    if (item1["ELEM_TEXT"].ToString() == "是")
                                    {
                                        row["是否感染"] = "1";
                                        row["感染症状"] = "局部症状";
                                    }
                                    else if (item1["ELEM_TEXT"].ToString() == "否")
                                    {
                                        row["是否感染"] = "0";
                                    }
                                }
                                break;
                            }
                        case "21感染日期":
                            {
                                if (item1["ELEM_TEXT"].ToString().Trim() != "年  月  日")
                                {
                                    date = Convert.ToDateTime(item1["ELEM_TEXT"].ToString());
                                    row["感染日期"] = date.ToShortDateString();
                                }
                                break;
                            }
                    }
                }
                m_HuXiJi.Rows.Add(row);
                #endregion
            }
        }

        /// <summary>
        /// Twenty-five columns for the cross-sectional survey row. Its TableName equals
        /// m_BaseInfo's, so it writes a file with the same name, and the XHL prefix on the folder
        /// keeps the two apart. set_M_XHbaseinfo leaves 标准科别 unset.
        /// </summary>
        private static void create_M_XHBaseInfo()
        {
            m_XHBaseInfo = new DataTable("病人基本信息");

            m_XHBaseInfo.Columns.Add("调查表时间");
            m_XHBaseInfo.Columns.Add("标准科别");
            m_XHBaseInfo.Columns.Add("院内科别");
            m_XHBaseInfo.Columns.Add("调查者");
            m_XHBaseInfo.Columns.Add("病历号");
            m_XHBaseInfo.Columns.Add("姓名");
            m_XHBaseInfo.Columns.Add("性别");
            m_XHBaseInfo.Columns.Add("年龄");
            m_XHBaseInfo.Columns.Add("床位号");
            m_XHBaseInfo.Columns.Add("医院感染");
            m_XHBaseInfo.Columns.Add("HbsAg阳性");
            m_XHBaseInfo.Columns.Add("抗-HCV阳性");
            m_XHBaseInfo.Columns.Add("抗-HIV阳性");
            m_XHBaseInfo.Columns.Add("动静脉插管");
            m_XHBaseInfo.Columns.Add("泌尿道插管");
            m_XHBaseInfo.Columns.Add("使用呼吸机");
            m_XHBaseInfo.Columns.Add("静脉输液");
            m_XHBaseInfo.Columns.Add("抗菌药物使用");
            m_XHBaseInfo.Columns.Add("目的");
            m_XHBaseInfo.Columns.Add("联用");
            m_XHBaseInfo.Columns.Add("治疗用药已送细菌培养");
            m_XHBaseInfo.Columns.Add("手术");
            m_XHBaseInfo.Columns.Add("术前应用抗生素");
            m_XHBaseInfo.Columns.Add("手术切口");
            m_XHBaseInfo.Columns.Add("外科围术期用药");
        }

        /// <summary>
        /// Pairs of infection site and pathogen.
        /// </summary>
        private static void create_M_XHBingYuanXue()
        {
            m_XHBingYuanXue = new DataTable("病原学检验");

            m_XHBingYuanXue.Columns.Add("感染部位");
            m_XHBingYuanXue.Columns.Add("病原体");
        }

        /// <summary>
        /// Shares its TableName with m_BaseDiagnosis, which is why it is exported only through
        /// createXHAllDataSet.
        /// </summary>
        private static void create_M_XHDiagnosis()
        {
            m_XHDiagnosis = new DataTable("基础疾病");

            m_XHDiagnosis.Columns.Add("疾病诊断");

        }

        /// <summary>
        /// Builds the survey row from one batch and appends it; nothing here limits the table to
        /// one row. Each element is copied or mapped to a code by name, and an empty text leaves
        /// its column unset. As in set_M_BaseInfo, an age of zero falls back to the birth-date
        /// lookup with strPatientID and intVisitID.
        /// </summary>
        private static void set_M_XHbaseinfo(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                DataRow row = m_XHBaseInfo.NewRow();

                string strSql3 = "";
                DataTable dtAge;
                foreach (DataRow itemRow in dtList.Rows)
                {
                    switch (itemRow["ELEM_NAME"].ToString())
                    {
                        case "01调查表时间":
                            {
                                // Only the first ten characters are kept and they are not parsed,
                                // so the text must have at least ten characters and its leading
                                // part is stored as written.
                                row["调查表时间"] = itemRow["ELEM_TEXT"].ToString().Substring(0, 10);
                                break;
                            }
                        case "01标准科室":
                            {
                                // The standard-department text goes into the in-hospital
                                // department column; 标准科别 is never written.
                                row["院内科别"] = itemRow["ELEM_TEXT"].ToString();
                                break;
                            }
                        case "32床位号":
                            {
                                row["床位号"] = itemRow["ELEM_TEXT"].ToString();
                                break;
                            }
                        case "01调查者":
                            {
                                row["调查者"] = itemRow["ELEM_TEXT"].ToString();
                                break;
                            }
                        case "04患者姓名":
                            {
                                row["姓名"] = itemRow["ELEM_TEXT"].ToString();
                                break;
                            }
                        case "05病历号":
                            {
                                row["病历号"] = itemRow["ELEM_TEXT"].ToString();
                                break;
                            }
                        case "06性别":
                            {
                                row["性别"] = itemRow["ELEM_TEXT"].ToString();
                                break;
                            }
                        case "07年龄":
                            {
                                // Same age rule as set_M_BaseInfo: '45' gives '45岁', zero or less
                                // triggers the birth-date lookup, and a text that is not an
                                // integer throws.
                                if (Convert.ToInt32(itemRow["ELEM_TEXT"].ToString()) > 0)
                                {
                                    row["年龄"] = itemRow["ELEM_TEXT"].ToString() + "岁";
                                }
                                else
                                {
                                    strSql3 = "";
                                    strSql3 = "select a.DATE_OF_BIRTH FROM pat_master_index a,PAT_VISIT b WHERE a.PATIENT_ID=b.PATIENT_ID AND b.PATIENT_ID='" + SqlValue.Quote(strPatientID) + "' AND b.VISIT_ID=" + intVisitID;
                                    dtAge = DALUse.Query(strSql3).Tables[0];
                                    if (dtAge.Rows.Count > 0)
                                    {
                                        row["年龄"] = EmrSysCom.EmrSysPubFunction.GetAge(EmrSysCom.EmrSysPubFunction.getServerNow(), Convert.ToDateTime(dtAge.Rows[0][0].ToString()));
                                    }
                                }
                                break;
                            }
                        case "01是否医院感染":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "是")
                                    {
                                        row["医院感染"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                    {
                                        row["医院感染"] = "0";
                                    }
                                }
                                break;
                            }
                        case "01HBsAg":
                            {
                                // Serology codes: 是 1, 否 0, 未查 2, 未归 3. 未查 is tested after 未归 but
                                // takes the lower code. The HCV and HIV elements use the same four
                                // codes.
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "是")
                                    {
                                        row["HbsAg阳性"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                    {
                                        row["HbsAg阳性"] = "0";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "未归")
                                    {
                                        row["HbsAg阳性"] = "3";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "未查")
                                    {
                                        row["HbsAg阳性"] = "2";
                                    }
                                }
                                break;
                            }
                        case "01抗HCV":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "是")
                                    {
                                        row["抗-HCV阳性"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                    {
                                        row["抗-HCV阳性"] = "0";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "未归")
                                    {
                                        row["抗-HCV阳性"] = "3";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "未查")
                                    {
                                        row["抗-HCV阳性"] = "2";
                                    }
                                }
                                break;
                            }
                        case "01抗HIV":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "是")
                                    {
                                        row["抗-HIV阳性"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                    {
                                        row["抗-HIV阳性"] = "0";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "未归")
                                    {
                                        row["抗-HIV阳性"] = "3";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "未查")
                                    {
                                        row["抗-HIV阳性"] = "2";
                                    }
                                }
                                break;
                            }
                        case "01是否使用抗菌药物":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "是")
                                    {
                                        row["抗菌药物使用"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                    {
                                        row["抗菌药物使用"] = "0";
                                    }
                                }
                                break;
                            }
                        case "01使用目的":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    // These purpose texts are 治疗用药 and 预防用药, longer than the ones
                                    // in set_M_KangJunYaoWu, and there is no code for 无指征.
                                    if (itemRow["ELEM_TEXT"].ToString() == "治疗用药")
                                    {
                                        row["目的"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "预防用药")
                                    {
                                        row["目的"] = "2";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "治疗+预防")
                                    {
                                        row["目的"] = "3";
                                    }
                                }
                                break;
                            }
                        case "01联用":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    // Combination codes 1 to 4, where 四联及以上 counts as 4.
                                    if (itemRow["ELEM_TEXT"].ToString() == "一联")
                                    {
                                        row["联用"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "二联")
                                    {
                                        row["联用"] = "2";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "三联")
                                    {
                                        row["联用"] = "3";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "四联及以上")
                                    {
                                        row["联用"] = "4";
                                    }
                                }
                                break;
                            }
                        case "01病原学培养":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    // 有 and 无 map to 1 and 0 here, and the same pair is used for
                                    // 手术, 术前应用抗生素 and 外科围术期用药.
                                    if (itemRow["ELEM_TEXT"].ToString() == "有")
                                    {
                                        row["治疗用药已送细菌培养"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "无")
                                    {
                                        row["治疗用药已送细菌培养"] = "0";
                                    }
                                }
                                break;
                            }
                        case "01入院后手术":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "有")
                                    {
                                        row["手术"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "无")
                                    {
                                        row["手术"] = "0";
                                    }
                                }
                                break;
                            }
                        case "01切口类型":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    // Incision codes run from 0 to 4. The first three texts use
                                    // Roman-numeral characters, while the fourth is written with
                                    // the ASCII letters IV, and every text must match exactly.
                                    if (itemRow["ELEM_TEXT"].ToString() == "Ⅰ类切口")
                                    {
                                        row["手术切口"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "Ⅱ类切口")
                                    {
                                        row["手术切口"] = "2";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "Ⅲ类切口")
                                    {
                                        row["手术切口"] = "3";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "IV类切口")
                                    {
                                        row["手术切口"] = "4";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "无")
                                    {
                                        row["手术切口"] = "0";
                                    }
                                }
                                break;
                            }
                        case "01术前抗菌药物":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "有")
                                    {
                                        row["术前应用抗生素"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "无")
                                    {
                                        row["术前应用抗生素"] = "0";
                                    }
                                }
                                break;
                            }
                        case "01外科围术期用药":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "有")
                                    {
                                        row["外科围术期用药"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "无")
                                    {
                                        row["外科围术期用药"] = "0";
                                    }
                                }
                                break;
                            }
                        case "01动静脉插管":
                            {
                                // Device and infusion flags: 是 gives 1 and 否 gives 0.
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "是")
                                    {
                                        row["动静脉插管"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                    {
                                        row["动静脉插管"] = "0";
                                    }
                                }
                                break;
                            }
                        case "01泌尿道插管":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "是")
                                    {
                                        row["泌尿道插管"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                    {
                                        row["泌尿道插管"] = "0";
                                    }
                                }
                                break;
                            }
                        case "01呼吸机":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "是")
                                    {
                                        row["使用呼吸机"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                    {
                                        row["使用呼吸机"] = "0";
                                    }
                                }
                                break;
                            }
                        case "01静脉输液":
                            {
                                if (itemRow["ELEM_TEXT"].ToString() != "")
                                {
                                    if (itemRow["ELEM_TEXT"].ToString() == "是")
                                    {
                                        row["静脉输液"] = "1";
                                    }
                                    else if (itemRow["ELEM_TEXT"].ToString() == "否")
                                    {
                                        row["静脉输液"] = "0";
                                    }
                                }
                                break;
                            }
                    }
                }
                // The row is added once, after every element has been read.
                m_XHBaseInfo.Rows.Add(row);
            }
        }

        /// <summary>
        /// Adds one row per survey slot 01, 02 or 03 whose 0N感染部位 text is not empty, pairing it
        /// with that slot's 0N病原体 text found by rescanning dtList. A site made only of spaces still
        /// counts as filled, because the check is against the empty string.
        /// </summary>
        private static void set_M_XHBingYuanXue(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region 病原学检验
                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "01感染部位":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "")
                                {
                                    DataRow row = m_XHBingYuanXue.NewRow();

                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "01感染部位":
                                                {
                                                    row["感染部位"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "01病原体":
                                                {
                                                    row["病原体"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                        }
                                    }
                                    m_XHBingYuanXue.Rows.Add(row);
                                }
                                break;
                            }
                        case "02感染部位":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "")
                                {
                                    DataRow row = m_XHBingYuanXue.NewRow();

                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "02感染部位":
                                                {
                                                    row["感染部位"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "02病原体":
                                                {
                                                    row["病原体"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                        }
                                    }
                                    m_XHBingYuanXue.Rows.Add(row);
                                }
                                break;
                            }
                        case "03感染部位":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "")
                                {
                                    DataRow row = m_XHBingYuanXue.NewRow();

                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "03感染部位":
                                                {
                                                    row["感染部位"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                            case "03病原体":
                                                {
                                                    row["病原体"] = item2["ELEM_TEXT"].ToString();
                                                    break;
                                                }
                                        }
                                    }
                                    m_XHBingYuanXue.Rows.Add(row);
                                }
                                break;
                            }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Applies the code-over-text rule of set_M_BaseDiagnosis with the same element names, but
        /// here an unfilled diagnosis or code is the empty string rather than 诊断N or 编码N. Example:
        /// diagnosis 'A' with an empty code adds 'A'; with code 'K1' it adds 'K1'; an empty
        /// diagnosis adds nothing.
        /// </summary>
        private static void set_M_XHDiagnosis(DataTable dtList)
        {
            if (dtList.Rows.Count > 0)
            {
                #region 疾病诊断
                foreach (DataRow item1 in dtList.Rows)
                {
                    switch (item1["ELEM_NAME"].ToString())
                    {
                        case "09入院主要诊断":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "")
                                {
                                    foreach (DataRow item2 in dtList.Rows)
                                    {
                                        switch (item2["ELEM_NAME"].ToString())
                                        {
                                            case "37诊断编码1":
                                                {
                                                    if (item2["ELEM_TEXT"].ToString() != "")
                                                    {
                                                        DataRow row = m_XHDiagnosis.NewRow();
                                                        row["疾病诊断"] = item2["ELEM_TEXT"].ToString();
                                                        m_XHDiagnosis.Rows.Add(row);
                                                    }
                                                    else
                                                    {
                                                        foreach (DataRow item3 in dtList.Rows)
                                                        {
                                                            switch (item3["ELEM_NAME"].ToString())
                                                            {
                                                                case "09入院主要诊断":
                                                                    {
                                                                        DataRow row = m_XHDiagnosis.NewRow();
                                                                        row["疾病诊断"] = item3["ELEM_TEXT"].ToString();
                                                                        m_XHDiagnosis.Rows.Add(row);
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }

                                }
                                break;
                            }
                        case "38主要诊断2":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "")
                                {
                                    foreach (DataRow item4 in dtList.Rows)
                                    {
                                        switch (item4["ELEM_NAME"].ToString())
                                        {
                                            case "39诊断编码2":
                                                {
                                                    if (item4["ELEM_TEXT"].ToString() != "")
                                                    {
                                                        DataRow row = m_XHDiagnosis.NewRow();
                                                        row["疾病诊断"] = item4["ELEM_TEXT"].ToString();
                                                        m_XHDiagnosis.Rows.Add(row);
                                                    }
                                                    else
                                                    {
                                                        foreach (DataRow item5 in dtList.Rows)
                                                        {
                                                            switch (item5["ELEM_NAME"].ToString())
                                                            {
                                                                case "38主要诊断2":
                                                                    {
                                                                        DataRow row = m_XHDiagnosis.NewRow();
                                                                        row["疾病诊断"] = item5["ELEM_TEXT"].ToString();
                                                                        m_XHDiagnosis.Rows.Add(row);
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                                break;
                            }
                        case "39主要诊断3":
                            {
                                if (item1["ELEM_TEXT"].ToString() != "")
                                {
                                    foreach (DataRow item6 in dtList.Rows)
                                    {
                                        switch (item6["ELEM_NAME"].ToString())
                                        {
                                            case "40诊断编码3":
                                                {
                                                    if (item6["ELEM_TEXT"].ToString() != "")
                                                    {
                                                        DataRow row = m_XHDiagnosis.NewRow();
                                                        row["疾病诊断"] = item6["ELEM_TEXT"].ToString();
                                                        m_XHDiagnosis.Rows.Add(row);
                                                    }
                                                    else
                                                    {
                                                        foreach (DataRow item7 in dtList.Rows)
                                                        {
                                                            switch (item7["ELEM_NAME"].ToString())
                                                            {
                                                                case "39主要诊断3":
                                                                    {
                                                                        DataRow row = m_XHDiagnosis.NewRow();
                                                                        row["疾病诊断"] = item7["ELEM_TEXT"].ToString();
                                                                        m_XHDiagnosis.Rows.Add(row);
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Entry point for one record. It chooses the export from the record's TOPIC, sets the
        /// shared paths and IDs, rebuilds the tables and returns the export result, or false when
        /// nothing was exported. The record is looked up by patient, visit and file name, and
        /// Rows[0] needs the lookup to find it. strInpNo and strPatientName serve only to build the
        /// folder name.
        /// </summary>
        public static bool get_Mr_File_Index(string patientID, int visitID, string strInpNo, string strPatientName, string strCreateDate, string fileName)
        {
            bool boolMrs = false;
            string strSql = "";
            // The patient ID and file name go through SqlValue.Quote inside quotes; visitID is an
            // int and is appended directly.
            strSql = "SELECT TOPIC FROM MR_FILE_INDEX WHERE PATIENT_ID='" + SqlValue.Quote(patientID) + "' AND VISIT_ID=" + visitID + " AND FILE_NAME='" + SqlValue.Quote(fileName) + "'";
            DataTable dtFile = DALUse.Query(strSql).Tables[0];
            // The survey topic takes its own path: the folder gets an XHL prefix and only this one
            // record is exported, with no month query.
            if (dtFile.Rows[0]["TOPIC"].ToString() == "医院感染横断面调查个案登记表")
            {
                // Example: inpatient number '123', name 'N' and visit 2 give the folder 'XHL123N2'
                // under the startup path, with no separators between the parts.
                strPath = System.Windows.Forms.Application.StartupPath + "\\XHL" + strInpNo + strPatientName + visitID.ToString();
                strPatPath = "XHL" + strInpNo + strPatientName + visitID.ToString();
                strSelectPath = System.Windows.Forms.Application.StartupPath;

                // The IDs are set before the tables are built and filled, because the set_ methods
                // read them.
                strPatientID = patientID;
                intVisitID = visitID;

                createXHAllDateTable();
                // getDsXHLInfo receives the patient, visit and file name. Any rows the survey
                // tables hold after it returns are what createXHAllDataSet writes.
                ExportContagion.getDsXHLInfo(patientID, visitID, fileName);
                boolMrs = createXHAllDataSet();
            }
            else
            {
                // dateStar is set here for set_M_BaseInfo, and strCreateDate must parse as a date.
                dateStar = Convert.ToDateTime(strCreateDate);
                DateTime date = Convert.ToDateTime(strCreateDate);
                string strYear = "", strDate = "";
                strYear = date.Year.ToString();
                strDate = date.Month.ToString();
                // Same month arithmetic as in set_M_BaseInfo: strDate comes back to the month
                // number and dateEnd becomes the month's last day.
                strDate = Convert.ToString(int.Parse(strDate) + 1);
                DateTime dateEnd = new DateTime();
                dateEnd = new DateTime(date.Year, date.Month, 1).AddMonths(1).AddDays(-1);
                strDate = Convert.ToString(int.Parse(strDate) - 1);

                // Fetches this visit's records created within the report month with mr_class 'ZA'
                // and file_flag '2'. It uses the same exclusive bounds and expects the same
                // year-month-day short date format as the visit query in set_M_BaseInfo.
                string strSql1 = "select FILE_NAME,MR_CODE,TOPIC from MR_FILE_INDEX where patient_id = '" + SqlValue.Quote(patientID) + "' and create_date_time > to_date('" + strYear + "-" + strDate + "-1 00:00:00','YYYY-MM-DD HH24:MI:SS') and create_date_time < to_date('" + dateEnd.ToShortDateString() + " 23:59:59','YYYY-MM-DD HH24:MI:SS') and visit_id=" + visitID + " and mr_class = 'ZA' and file_flag = '2'";

                // The main-report folder follows the same pattern without the XHL prefix.
                strPath = System.Windows.Forms.Application.StartupPath + "\\" + strInpNo + strPatientName + visitID.ToString();
                strPatPath = strInpNo + strPatientName + visitID.ToString();
                strSelectPath = System.Windows.Forms.Application.StartupPath;

                // The result is kept in m_FileIndex so that the filter and the dispatch below work
                // on the same list.
                m_FileIndex = DALUse.Query(strSql1).Tables[0];
                // When the month has no matching record, nothing is rebuilt or exported and false
                // is returned.
                if (m_FileIndex.Rows.Count > 0)
                {
                    for (int i = 0; i < m_FileIndex.Rows.Count; i++)
                    {
                        // Survey-form records are dropped from the list. Decrementing i after
                        // RemoveAt makes the loop re-examine the row that moved into position i.
                        // Example: topics [A, S, S, B], where S is the survey form. At i = 1 one S
                        // is removed, giving [A, S, B]; i goes back to 0 and then up to 1, finds
                        // the second S and removes it, leaving [A, B].
                        if (m_FileIndex.Rows[i]["TOPIC"].ToString() == "医院感染横断面调查个案登记表")
                        {
                            m_FileIndex.Rows.RemoveAt(i);
                            i--;
                        }
                    }

                    strPatientID = patientID;
                    intVisitID = visitID;
                    // The tables are recreated only after the IDs are set and the list is
                    // filtered, so rows from an earlier export do not carry into this one.
                    createAllDataTable();
                    foreach (DataRow item in m_FileIndex.Rows)
                    {
                        // Each remaining record is dispatched by topic to an ExportContagion
                        // method along with its FILE_NAME, and topics not listed are skipped.
                        // Several records with the same topic each get their own call, in query
                        // order.
                        switch (item["TOPIC"].ToString())
                        {
                            case "感染病例报告卡":
                                {
                                    ExportContagion.getDsBaseInfo(patientID, visitID, item["FILE_NAME"].ToString());
                                    break;
                                }
                            case "北医三院ICU-CRBSI病人监测表格":
                                {
                                    ExportContagion.getDsICUInfo(patientID, visitID, item["FILE_NAME"].ToString());
                                    break;
                                }
                            case "留置导尿病例报告卡":
                                {
                                    ExportContagion.getDsDaoNiaoGuan(patientID, visitID, item["FILE_NAME"].ToString());
                                    break;
                                }
                            case "呼吸机应用病例报告卡":
                                {
                                    ExportContagion.getDsHuXiJiInfo(patientID, visitID, item["FILE_NAME"].ToString());
                                    break;
                                }
                        }
                    }
                    // Exports whatever rows the calls above left in the main tables.
                    boolMrs = createAllDataSet();
                }
            }
            return boolMrs;
        }

        /// <summary>
        /// Collects the sixteen main tables into a new DataSet, writes a text file for each one
        /// with rows, deletes the local folder and returns CopyToDal.getFile's answer for
        /// strPatPath. The Tables.Add calls run outside the try. A table can belong to only one
        /// DataSet, so calling this twice without createAllDataTable in between throws to the
        /// caller. Errors inside the try are logged, shown in a message box and turned into false.
        /// </summary>
        public static bool createAllDataSet()
        {
            bool boolData = false;
            // The DataSet is not kept after the call, but the tables remain attached to it, which
            // is why each call needs freshly created tables.
            DataSet ds = new DataSet();
            ds.Tables.Add(m_BaseInfo);

            ds.Tables.Add(m_BaseDiagnosis);
            ds.Tables.Add(m_Operation);
            ds.Tables.Add(m_RiskFactor);
            ds.Tables.Add(m_QinHaiXingCaoZuo);
            ds.Tables.Add(m_GanRanBuWei);
            ds.Tables.Add(m_GanRanXiangGuanCaoZuo);
            ds.Tables.Add(m_BiaoBenJianCe);
            ds.Tables.Add(m_JianCeBingYuanTi);
            ds.Tables.Add(m_YaoMinShiYan);
            ds.Tables.Add(m_KangJunYaoWu);
            ds.Tables.Add(m_ICUBaseInfo);
            ds.Tables.Add(m_ICUDiagnosis);
            ds.Tables.Add(m_JingMaiChaGuan);
            ds.Tables.Add(m_HuXiJi);
            ds.Tables.Add(m_DaoNiaoGuan);
            try
            {
                if (ds.Tables.Count > 0)
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        // Empty tables write no file, so the output has one file for each table
                        // with rows.
                        if (dt.Rows.Count > 0)
                        {
                            // exportTxtContent names each file after its table, writes it into
                            // strPath and copies it immediately.
                            ContagionDal.exportTxtContent(dt);
                        }
                    }
                    // The local folder strSelectPath\strPatPath, the same one strPath names, is
                    // removed recursively once every file has been written and passed to
                    // fileCopyToAs. The text files therefore exist locally only during the export.
                    if (System.IO.Directory.Exists(ContagionDal.strSelectPath + "\\" + ContagionDal.strPatPath))
                    {
                        System.IO.Directory.Delete(ContagionDal.strSelectPath + "\\" + ContagionDal.strPatPath, true);
                    }

                    // The return value is whatever CopyToDal.getFile reports for the folder name.
                    if (CopyToDal.getFile(ContagionDal.strPatPath))
                    {
                        boolData = true;
                    }
                    else
                    {
                        boolData = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures while writing, deleting or calling getFile land here and leave boolData
                // false; copy failures are already handled in fileCopyToAs.
                EmrSysCom.Log.WriteLog(e);
                MessageBox.Show(e.Message);
            }
            return boolData;
        }

        /// <summary>
        /// Runs the same sequence as createAllDataSet for the three survey tables. Their names are
        /// unique within this DataSet even though two of them repeat main-table names.
        /// createXHAllDateTable must run before each call, for the same DataSet reason.
        /// </summary>
        public static bool createXHAllDataSet()
        {
            bool boolData = false;
            DataSet ds = new DataSet();
            // A fresh DataSet is created per call, and the three tables stay attached to it
            // afterwards.
            ds.Tables.Add(m_XHBaseInfo);
            ds.Tables.Add(m_XHBingYuanXue);
            ds.Tables.Add(m_XHDiagnosis);
            try
            {
                if (ds.Tables.Count > 0)
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            ContagionDal.exportTxtContent(dt);
                        }
                    }
                    // Deletes the XHL folder named by strSelectPath and strPatPath after its files
                    // have been copied.
                    if (System.IO.Directory.Exists(ContagionDal.strSelectPath + "\\" + ContagionDal.strPatPath))
                    {
                        System.IO.Directory.Delete(ContagionDal.strSelectPath + "\\" + ContagionDal.strPatPath, true);
                    }

                    // The result follows CopyToDal.getFile for the XHL folder name.
                    if (CopyToDal.getFile(ContagionDal.strPatPath))
                    {
                        boolData = true;
                    }
                    else
                    {
                        boolData = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure here is logged and shown, and false is returned.
                EmrSysCom.Log.WriteLog(e);
                MessageBox.Show(e.Message);
            }
            return boolData;
        }
        #endregion
    }
}
