/*
 * Builds one report for a patient visit and hands it on as an XML file. getAllData reads the
 * element rows of one report file and runs setBaseInfo and setPublicInfo over them. Those methods
 * copy text into the static pbase and pdetail objects, and many of them first turn the displayed
 * text into a code through a dictionary-table lookup. If the visit has a file indexed under TOPIC
 * '传染病附卡', its rows go to setInfCard, which picks one of three card readers. getAllData then
 * serializes the udpEvent tree, passes the file to CopyToDal and returns the result of
 * CopyToDal.getFile. The set* methods write into whatever pbase and pdetail are current, so only
 * getAllData gives them fresh objects.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using ELBEREX.EmrSysDAL;

namespace ELBEREX.ContagionInterface
{
    /// <summary>
    /// Every member here is static, so one report's values live in shared objects for the whole
    /// process. getAllData starts each report on new detail and base objects; two calls at once
    /// would still write into the same objects.
    /// </summary>
    public class ContagionWSDAL
    {

        /// <summary>
        /// 传染病
        /// </summary>
        public static DataTable m_AllData;    //文件元素表
        /// <summary>
        /// Assigned only when a card file is found, so after a call without a card it still holds
        /// the rows from an earlier call.
        /// </summary>
        public static DataTable m_OtherData;    //文件元素表
        public ContagionWSDAL() { }
        /// <summary>
        /// udpevent and eventBody are created once for the whole process and reused on every call.
        /// Only their child references are replaced, just before each serialization.
        /// </summary>
        public static udpEvent udpevent = new udpEvent();
        public static PdetailinfoType pdetail = new PdetailinfoType();
        public static PbaseinfoType pbase = new PbaseinfoType();
        public static eventBodyType eventBody = new eventBodyType();

        /// <summary>
        /// Returns true only when CopyToDal.getFile reports success for the generated file name. An
        /// exception inside the try shows a message box and returns false. An exception thrown
        /// while the rows are read, for example Convert.ToDateTime on text it cannot parse, is
        /// outside the try and reaches the caller.
        /// </summary>
        public static bool getAllData(string patientID, int visitID, string fileName,string patientName)
        {
            bool blnIsOk = false;
            // These objects must be replaced before any set* call. Otherwise fields left unset by
            // this report would keep the previous report's values.
            pbase = new PbaseinfoType();
            pdetail = new PdetailinfoType();
            string strSQL = "";
            DataTable dtFH;
            // visitID is an int and goes straight into the query. Only the two string values pass
            // through SqlValue.Quote.
            strSQL = "select ELEM_NAME,ELEM_TEXT,ELEM_NO from EMR_MED_REP_FILE_ELEM where PATIENT_ID='" + SqlValue.Quote(patientID) + "' and VISIT_ID='"
                + visitID + "' and FILE_NAME='" + SqlValue.Quote(fileName) + "'";
            // Each element row carries ELEM_NAME, which the set* switches match exactly, and
            // ELEM_TEXT, the entered value. ELEM_NO is selected but not read by any method here.
            m_AllData = DALUse.Query(strSQL).Tables[0];
            // When the file has no elements, nothing is read or coded. The XML is still written
            // and sent, with empty detail and base objects.
            if (m_AllData.Rows.Count > 0)
            {
                //基础信息                    
                setBaseInfo(m_AllData);
                //公用信息
                setPublicInfo(m_AllData);

                //查附卡
                strSQL = "select FILE_NAME from mr_file_index where PATIENT_ID='" + SqlValue.Quote(patientID) + "' and VISIT_ID='"
                + visitID + "' and TOPIC='传染病附卡'";
                // If several card files are indexed for the visit, the query has no ORDER BY, so
                // the database decides which row comes first. Only that first row is used.
                dtFH = DALUse.Query(strSQL).Tables[0];
                if (dtFH.Rows.Count > 0)
                {
                    strSQL = "select ELEM_NAME,ELEM_TEXT,ELEM_NO from EMR_MED_REP_FILE_ELEM where PATIENT_ID='" + SqlValue.Quote(patientID) + "' and VISIT_ID='"
                    + visitID + "' and FILE_NAME='" + SqlValue.Quote(dtFH.Rows[0][0].ToString().Trim()) + "'";
                    // The card's rows come from the same element table, keyed by the card's own
                    // file name instead of the report's.
                    m_OtherData = DALUse.Query(strSQL).Tables[0];
                    if (m_OtherData.Rows.Count > 0)
                    {
                        setInfCard(m_OtherData);
                    }
                }
            }
            try
            {
                //获取当前文件的路径
                string path = "";
                path = Application.StartupPath;
                //创建文件名称
                string fileName1 = "";
                // The GUID keeps the file names of two reports for the same patient apart. For
                // example, patient name X gives "X" followed by 36 GUID characters and ".xml".
                fileName1 = patientName + System.Guid.NewGuid().ToString() + ".xml";
                //文件路径加文件名
                path = path + "\\" + fileName1;
                // The tree is linked here, just before serializing, so the fields set above are
                // all in place, and the new objects of this call replace the previous ones.
                pdetail.Pbaseinfo = pbase;
                eventBody.Pdetailinfo = pdetail;
                udpevent.eventBody = eventBody;
                // XMLSerializer returns a string. Loading it into an XmlDocument before saving
                // means the text must parse as XML, or LoadXml throws into the catch below.
                xmlWr wxml = new xmlWr();
                XmlDocument root = new XmlDocument();
                root.LoadXml(wxml.XMLSerializer(udpevent));
                root.Save(path);
                // The file is copied under the bare generated name, and the same name is later
                // passed to getFile. The two calls must agree on it.
                CopyToDal.FileCopy(path, fileName1);
                //删除本地文件
                if (System.IO.File.Exists(path))
                {
                    // The local copy is removed once handed off, so the startup folder does not
                    // build up report files.
                    System.IO.File.Delete(path);
                }
                if (CopyToDal.getFile(fileName1,true))
                {
                    blnIsOk = true;
                }
                else
                {
                    blnIsOk = false;
                }

            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                // blnIsOk is set to true only by the last statement in the try, so this return
                // always yields false.
                return blnIsOk;
            }

            return blnIsOk;
    }

        /// <summary>
        /// 基础信息
        /// </summary>
        /// <param name="dtList"></param>
        public static void setBaseInfo(DataTable dtList)
        {
            string strSQL = "";
            // For an element name that appears in several rows, each row overwrites the field, and
            // the last row in table order wins.
            foreach (DataRow dr in dtList.Rows)
            {
                // Most cases skip a row whose text equals a fixed literal, usually the element's
                // own label without its numeric prefix, or an empty string. Any other text is
                // taken as a value.
                switch (dr["ELEM_NAME"].ToString())
                {
                    case "01患者姓名":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "患者姓名")
                        {
                            pbase.patientName = dr["ELEM_TEXT"].ToString();
                        }
                        break;
                    case "02身份证号":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "身份证号")
                        {
                            pbase.idcardno = dr["ELEM_TEXT"].ToString();
                        }
                        break;
                    case "03性别":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "性别")
                        {
                            // GetSingle returns an object. Convert.ToString turns null or DBNull
                            // into an empty string, so text with no dictionary match leaves sex1
                            // as "" rather than throwing.
                            strSQL = "select dict_code from dict_baseinfo where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='SEX'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pbase.sex1 = Convert.ToString(objOK).Trim();
                        }
                        break;
                    case "04出生日期":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "出生日期")
                        {
                            // Convert.ToDateTime throws FormatException on text it cannot parse.
                            // Because getAllData calls this method outside its try, the exception
                            // leaves getAllData.
                            pbase.birthdayDate = Convert.ToDateTime(dr["ELEM_TEXT"].ToString());
                       }
                        break;
                    case "-2家长姓名":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "家长姓名")
                        {
                            pbase.parentName = dr["ELEM_TEXT"].ToString();
                        }
                        break;
                    case "职业":
                        // Unlike most cases, the skip test here is an empty string, not a label.
                        // Any non-empty text is looked up in the WORK dictionary.
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_baseinfo where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='WORK'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pbase.groupIdInfcard = Convert.ToString(objOK).Trim();
                        }
                        break;
                    case "06工作单位":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "工作单位")
                        {
                            pbase.unit = dr["ELEM_TEXT"].ToString();
                        }
                        break;
                    case "07联系电话":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "请输入联系电话")
                        {
                            pbase.telp = dr["ELEM_TEXT"].ToString();
                        }
                        break;
                    case "08户口属于":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            // The household area is coded from dict_area, not dict_baseinfo. The
                            // same AREA lookup is used by setHIVAIDSInfo for areatype.
                            strSQL = "select dict_code from dict_area where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='AREA'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pbase.placetype = Convert.ToString(objOK).Trim();
                        }
                        break;
                    case "国标":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "国标")
                        {
                            // The text is stored raw with no dictionary lookup. The same element
                            // name in the card table fills registerzonecode instead, because
                            // setHIVAIDSInfo reads a different table.
                            pbase.addrcode = dr["ELEM_TEXT"].ToString();
                        }
                        break;
                    case "09现住地址":
                        // This case has no placeholder test, so the address is copied whatever the
                        // text is, including an empty string.
                        pbase.addr = dr["ELEM_TEXT"].ToString();
                        break;
                    case "14死亡日期":
                        // The skip literal is the blank date template with its spaces, so the
                        // comparison needs those exact spaces after Trim.
                        if (dr["ELEM_TEXT"].ToString().Trim() != "年  月  日")
                        {
                            // deadDate is a string. The format writes a literal T between date and
                            // time, so a date entered without a time becomes that date followed by
                            // T00:00:00.
                            pbase.deadDate = Convert.ToDateTime(dr["ELEM_TEXT"].ToString().Trim()).ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// 公用信息
        /// </summary>
        /// <param name="dtList"></param>
        public static void setPublicInfo(DataTable dtList)
        {
            string strSQL = "";
            // Both codes are fixed constants written on every call, before any row is read. No
            // element row changes them.
            pdetail.zonecode = "11010800";
            pdetail.orgcode = "110108666";

            foreach (DataRow dr in dtList.Rows)
            {
                switch (dr["ELEM_NAME"].ToString())
                {
                    case "25报告医生":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "请输入报告医生")
                        {
                            pdetail.doctor = dr["ELEM_TEXT"].ToString();
                        }
                        break;
                    case "26填卡日期":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "填卡日期")
                        {
                            pdetail.filldate = Convert.ToDateTime(dr["ELEM_TEXT"].ToString());
                        }
                        break;
                    case "10户籍地址":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "户籍地址")
                        {
                            // The household address goes into note1, after a remark already there.
                            pdetail.note1 = string.IsNullOrEmpty(pdetail.note1) ? dr["ELEM_TEXT"].ToString().Trim() : pdetail.note1 + "," + dr["ELEM_TEXT"].ToString().Trim();
                        }
                        break;
                    case "27备注":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "备注")
                        {
                            // When note1 already holds the address, the remark is prefixed. With
                            // remark "B" and address "A", the result is "B,A" in either row order.
                            if (!string.IsNullOrEmpty(pdetail.note1))
                            {
                                pdetail.note1 = dr["ELEM_TEXT"].ToString() + "," + pdetail.note1;
                            }
                            else
                            {
                                pdetail.note1 = dr["ELEM_TEXT"].ToString();
                            }
                            
                        }
                        break;
                    case "01法定传染病":
                        // Both disease cases write diseaseId1. When both rows have text, the row
                        // later in the table wins.
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_disease where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString()) + "'";
                            // Unlike the other lookups in this method, the value passed to Quote
                            // here is not trimmed, so surrounding spaces in ELEM_TEXT are part of
                            // the match.
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.diseaseId1 = Convert.ToString(objOK).Trim();
                        }
                        break;
                    case "02其它传染病":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_disease where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString()) + "'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.diseaseId1 = Convert.ToString(objOK).Trim(); 
                        }
                        break;
                    case "12发病日期":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "年  月  日")
                        {
                            pdetail.startDate = Convert.ToDateTime(dr["ELEM_TEXT"].ToString());
                        }
                        break;
                    case "13诊断日期":
                        // This skip literal includes a fourth template part for the hour, so it
                        // differs from the one used for 12发病日期.
                        if (dr["ELEM_TEXT"].ToString().Trim() != "年  月  日  时")
                        {
                            pdetail.diagnosedate = Convert.ToDateTime(dr["ELEM_TEXT"].ToString());
                        }
                        break;
                    case "01密切接触者有无相同症状":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_baseinfo where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='ISSYMPTOM'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.contactflag = Convert.ToString(objOK).Trim();
                        }
                        break;
                    case "15病历分类1":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            // Both case-classification lookups go to dict_disease and differ only
                            // by dict_name, CASELOAD or CASETYPE, which selects the code set.
                            strSQL = "select dict_code from dict_disease where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='CASELOAD'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.casetype = Convert.ToString(objOK).Trim();
                        }
                        break;
                    case "16病历分类2":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_disease where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='CASETYPE'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.casetype2 = Convert.ToString(objOK).Trim();
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// Only the row named 001书写哪张卡 matters here. Its trimmed text must equal one of three
        /// literals exactly, or no card reader runs. If the table holds more than one such row,
        /// each one runs its reader again over the whole table.
        /// </summary>
        public static void setInfCard(DataTable dtList)
        {
            foreach (DataRow dr in dtList.Rows)
            {
                switch (dr["ELEM_NAME"].ToString())
                {
                    case "001书写哪张卡":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            if (dr["ELEM_TEXT"].ToString().Trim() == "HIV/AIDS/STD")
                            {
                                // The chosen reader gets the whole card table, not just this row,
                                // and scans it again for its own element names.
                                setHIVAIDSInfo(dtList);
                            }
                            else if (dr["ELEM_TEXT"].ToString().Trim() == "手足口")
                            {
                                setHandInfo(dtList);
                            }
                            else if (dr["ELEM_TEXT"].ToString().Trim() == "H1N1")
                            {
                                setH1n1Info(dtList);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// H1N1
        /// </summary>
        /// <param name="dtList"></param>
        public static void setH1n1Info(DataTable dtList)
        {
            // Every lookup here goes to dict_h1n1info. Unlike the base-info lookups, the codes are
            // not trimmed after Convert.ToString.
            string strSQL = "";
            foreach (DataRow dr in dtList.Rows)
            {
                switch (dr["ELEM_NAME"].ToString())
                {
                    case "24病例分类":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_h1n1info where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='ARMOURFLOW'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.illState = Convert.ToString(objOK);
                        }
                        break;
                    case "25是否住院":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_h1n1info where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='YESNO'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.sfHospital = Convert.ToString(objOK);
                        }
                        break;
                    case "26住院日期":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            // The admission date is parsed into a DateTime, but the discharge date
                            // just below is stored as the trimmed text as entered, with no parsing
                            // or formatting.
                            pdetail.inHospitalDate = Convert.ToDateTime(dr["ELEM_TEXT"].ToString().Trim());
                        }
                        break;
                    case "27出院日期":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            pdetail.outHospitalDate = dr["ELEM_TEXT"].ToString().Trim();
                        }
                        break;
                    case "28是否治愈":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_h1n1info where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='YESNO'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.sfCure = Convert.ToString(objOK);
                        }
                        break;
                    case "29治愈日期":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            // cureDate is a formatted string in the same pattern as deadDate, so a
                            // date-only entry gets T00:00:00 appended.
                            pdetail.cureDate = Convert.ToDateTime(dr["ELEM_TEXT"].ToString().Trim()).ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        break;
                    case "30是否境外输入":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_h1n1info where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='YESNO'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.enterCountry = Convert.ToString(objOK);
                        }
                        break;
                }
            }


        }

        /// <summary>
        /// 手足口
        /// </summary>
        /// <param name="dtList"></param>
        public static void setHandInfo(DataTable dtList)
        {
            // Reads only two card elements. labResult and inHospital both take dict_szkb codes,
            // which are not trimmed.
            string strSQL = "";
            foreach (DataRow dr in dtList.Rows)
            {
                switch (dr["ELEM_NAME"].ToString())
                {
                    case "22实验室结果":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_szkb where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='LABRESULT'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.labResult = Convert.ToString(objOK);
                        }
                        break;
                    case "23重病患者":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_szkb where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='YESNO'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.inHospital = Convert.ToString(objOK);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Fills both pbase (marriage, nation, education, household address and area) and pdetail
        /// (exposure, testing and diagnosis fields). It runs after setBaseInfo, and none of these
        /// pbase fields are ones setBaseInfo writes.
        /// </summary>
        public static void setHIVAIDSInfo(DataTable dtList)
        {
            string strSQL = "";
            foreach (DataRow dr in dtList.Rows)
            {
                // Resetting strSQL at the top of each row means no earlier row's query text
                // remains when a case runs no lookup.
                strSQL = "";
                switch (dr["ELEM_NAME"].ToString())
                {
                    case "03婚姻状况":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_baseinfo where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='WEDLOCK'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pbase.marriageAids = Convert.ToString(objOK).Trim();
                        }
                        break;
                    case "04民族":
                        // Here the skip literal is the label, not an empty string, so an empty
                        // 04民族 text is still looked up and gives whatever code, if any, matches an
                        // empty description.
                        if (dr["ELEM_TEXT"].ToString().Trim() != "民族")
                        {
                            strSQL = "select dict_code from dict_baseinfo where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='NATIONAL'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pbase.nationAids = Convert.ToString(objOK).Trim();
                        }
                        break;
                    case "05文化程度":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_baseinfo where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='CULTURE'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pbase.educationbackAids = Convert.ToString(objOK).Trim();
                        }
                        break;
                    case "06户籍详细地址":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "户籍详细地址")
                        {
                            pbase.registeraddr = dr["ELEM_TEXT"].ToString().Trim();
                        }
                        break;
                    case "07沙眼衣原体感染":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_hasinfo where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='SZDSYYYTGR'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.sinfect = Convert.ToString(objOK);
                        }
                        break;
                    case "接触史":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "接触史")
                        {
                            string str = dr["ELEM_TEXT"].ToString().Trim();
                            // The text is split on the enumeration comma '、'. Each part is coded
                            // on its own, and the codes are joined with "||". For "A、B" with codes
                            // 1 and 2 the result is "1||2".
                            string[] arrStr = str.Split('、');
                            if (arrStr.Length > 1)
                            {
                                for (int i = 0; i < arrStr.Length; ++i)
                                {
                                    // A part with no dictionary match becomes an empty string but
                                    // keeps its slot. For "A、X" with X unmatched, the result is
                                    // "1||". A trailing separator also leaves an empty part to
                                    // look up.
                                    strSQL = "select dict_code from dict_hasinfo where dict_desc='" + SqlValue.Quote(arrStr[i]) + "' and dict_name='TOUCH'";
                                    object objOK = DALUse.GetSingle(strSQL);
                                    arrStr[i] = Convert.ToString(objOK);
                                }
                                // Joining starts from the first code and adds "||" before every
                                // later one, so n parts always give n-1 separators.
                                string strTemp = "";
                                strTemp = arrStr[0];
                                for (int i = 1; i < arrStr.Length; ++i)
                                {
                                    strTemp = strTemp + "||" + arrStr[i];
                                }
                                pdetail.intouchhis = strTemp;
                            }
                            else
                            {
                            // Text without a separator gives a one-element array, so the whole
                            // trimmed text is looked up once and its code is stored without "||".
                            strSQL = "select dict_code from dict_hasinfo where dict_desc='" + SqlValue.Quote(str) + "' and dict_name='TOUCH'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.intouchhis = Convert.ToString(objOK);
                           }
                        }
                        break;
                    case "08毒品史":
                        // The three count cases skip only the literal 多少. Other text, including an
                        // empty string, is stored as entered, with no number check.
                        if (dr["ELEM_TEXT"].ToString().Trim() != "多少")
                        {
                            pdetail.injectcount = dr["ELEM_TEXT"].ToString().Trim();                            
                        }
                        break;
                    case "09非婚异性":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "多少")
                        {
                                pdetail.nonwebcount = dr["ELEM_TEXT"].ToString().Trim();                                                      
                        }
                        break;
                    case "10男男性行为史":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "多少")
                        {
                                pdetail.smcount = dr["ELEM_TEXT"].ToString().Trim();                                                      
                        }
                        break;
                    case "11其它接触史":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "其它接触史")
                        {
                                pdetail.touothers = dr["ELEM_TEXT"].ToString().Trim();                                                      
                        }
                        break;
                    case "12性病":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_hasinfo where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='STD'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.venerealhistory = Convert.ToString(objOK);
                        }
                        break;
                    case "13最有可能感染途径":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_hasinfo where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='PASS'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.infectroute = Convert.ToString(objOK);
                        }
                        break;
                    case "14其它感染途径":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "其它感染途径")
                        {
                            // Free text for another route has its own field, beside the coded route.
                            pdetail.infecothers = dr["ELEM_TEXT"].ToString().Trim();
                        }
                        break;
                    case "15样本来源":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_hasinfo where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='SOURCE'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.sampleorigin = Convert.ToString(objOK);
                        }
                        break;
                    case "16其它样本来源":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "其它样本来源")
                        {
                            pdetail.srcothers = dr["ELEM_TEXT"].ToString().Trim();
                        }
                        break;
                    case "17实验室检测结论":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            strSQL = "select dict_code from dict_hasinfo where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='JCRESULT'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pdetail.labconclusion = Convert.ToString(objOK);
                        }
                        break;
                    case "19检测阳性日期":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            // affirmmasdate is a formatted string in the same pattern as cureDate,
                            // while dtDiagnose below is kept as a DateTime.
                            pdetail.affirmmasdate = Convert.ToDateTime(dr["ELEM_TEXT"].ToString().Trim()).ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        break;
                    case "20检测单位":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "检测单位")
                        {
                            pdetail.affirmmasorg = dr["ELEM_TEXT"].ToString().Trim();
                        }
                        break;
                    case "21艾滋病确诊日期":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            // Unlike the date above, this text is not trimmed before conversion.
                            // Convert.ToDateTime accepts surrounding spaces.
                            pdetail.dtDiagnose = Convert.ToDateTime(dr["ELEM_TEXT"].ToString());
                        }
                        break;
                    case "国标":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "国标")
                        {
                            // The same element name in the report table fills pbase.addrcode in
                            // setBaseInfo. Here it fills registerzonecode from the card table, so
                            // both fields can be set for one report.
                            pbase.registerzonecode = dr["ELEM_TEXT"].ToString();
                        }
                        break;
                    case "户籍所在地01":
                        if (dr["ELEM_TEXT"].ToString().Trim() != "")
                        {
                            // Uses the same dict_area AREA lookup as setBaseInfo's 08户口属于 case,
                            // but stores the code in areatype.
                            strSQL = "select dict_code from dict_area where dict_desc='" + SqlValue.Quote(dr["ELEM_TEXT"].ToString().Trim()) + "' and dict_name='AREA'";
                            object objOK = DALUse.GetSingle(strSQL);
                            pbase.areatype = Convert.ToString(objOK).Trim();
                        }
                        break;

                }



            }
        }
    }
}
