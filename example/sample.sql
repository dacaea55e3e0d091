-- Sample rows for the README's worked examples: patient P001, visit 1, inpatient number 2001,
-- 张三, admitted 2026-12-01. Loading it again replaces them.
delete from PATS_IN_HOSPITAL where PATIENT_ID = 'P001';
delete from OPERATION_RECORD where PATIENT_ID = 'P001';
delete from MR_FILE_INDEX where PATIENT_ID = 'P001';
delete from EMR_MED_REP_FILE_ELEM where PATIENT_ID = 'P001';
delete from dict_baseinfo; delete from dict_disease; delete from dict_hasinfo;

insert into PATS_IN_HOSPITAL values ('P001', 1, '2026-12-01 08:30:00');

-- The infectious-disease report card and its HIV/AIDS/STD supplementary card.
insert into dict_baseinfo values ('SEX', '男', '1'), ('SEX', '女', '2');
insert into dict_disease values ('DISEASE', '艾滋病', '0201'), ('DISEASE', '梅毒', '0901');
insert into dict_hasinfo values ('TOUCH', '注射毒品史', '1'), ('TOUCH', '非婚异性性接触史', '2'),
    ('PASS', '注射毒品', '1'), ('PASS', '异性传播', '2');
insert into MR_FILE_INDEX values ('P001', 1, '传染病附卡1', 'FK', '传染病附卡', '2026-12-03 10:00:00', 'ZB', '2');
insert into EMR_MED_REP_FILE_ELEM values
    ('P001', 1, '传染病报告卡1', 1, '01患者姓名', '张三'),
    ('P001', 1, '传染病报告卡1', 2, '03性别', '男'),
    ('P001', 1, '传染病报告卡1', 3, '04出生日期', '1980-05-06'),
    ('P001', 1, '传染病报告卡1', 4, '01法定传染病', '艾滋病'),
    ('P001', 1, '传染病报告卡1', 5, '12发病日期', '2026-11-28'),
    ('P001', 1, '传染病报告卡1', 6, '13诊断日期', '2026-12-02 10:00'),
    ('P001', 1, '传染病报告卡1', 7, '25报告医生', '李医生'),
    ('P001', 1, '传染病附卡1', 1, '001书写哪张卡', 'HIV/AIDS/STD'),
    ('P001', 1, '传染病附卡1', 2, '接触史', '注射毒品史、非婚异性性接触史'),
    ('P001', 1, '传染病附卡1', 3, '13最有可能感染途径', '注射毒品');

-- A signed (file_flag 2) ZA infection report of December with one operation.
insert into MR_FILE_INDEX values ('P001', 1, '感染病例报告卡1', 'ZA01', '感染病例报告卡', '2026-12-05 09:00:00', 'ZA', '2');
insert into EMR_MED_REP_FILE_ELEM values
    ('P001', 1, '感染病例报告卡1', 1, '03报告日期', '2026-12-05'),
    ('P001', 1, '感染病例报告卡1', 2, '01标准科室', '普通外科'),
    ('P001', 1, '感染病例报告卡1', 3, '02报告人', '王护士'),
    ('P001', 1, '感染病例报告卡1', 4, '05病历号', '2001'),
    ('P001', 1, '感染病例报告卡1', 5, '04患者姓名', '张三'),
    ('P001', 1, '感染病例报告卡1', 6, '06性别', '男'),
    ('P001', 1, '感染病例报告卡1', 7, '07年龄', '46'),
    ('P001', 1, '感染病例报告卡1', 8, '08入院日期', '2026-12-01'),
    ('P001', 1, '感染病例报告卡1', 9, '33医院感染', '是'),
    ('P001', 1, '感染病例报告卡1', 10, '84手术情况', '是'),
    ('P001', 1, '感染病例报告卡1', 11, '20手术名称', '阑尾切除术'),
    ('P001', 1, '感染病例报告卡1', 12, '85手术类型1', '急诊'),
    ('P001', 1, '感染病例报告卡1', 13, '22麻醉方式', '全麻'),
    ('P001', 1, '感染病例报告卡1', 14, '21切口类型', 'Ⅱ类（清洁污染）');

-- A cross-sectional survey form of the same visit.
insert into MR_FILE_INDEX values ('P001', 1, '横断面调查1', 'ZA02', '医院感染横断面调查个案登记表', '2026-12-06 09:00:00', 'ZA', '2');
insert into EMR_MED_REP_FILE_ELEM values
    ('P001', 1, '横断面调查1', 1, '01调查表时间', '2026-12-06 09:00'),
    ('P001', 1, '横断面调查1', 2, '04患者姓名', '张三'),
    ('P001', 1, '横断面调查1', 3, '07年龄', '46'),
    ('P001', 1, '横断面调查1', 4, '01是否医院感染', '是'),
    ('P001', 1, '横断面调查1', 5, '01感染部位', '下呼吸道'),
    ('P001', 1, '横断面调查1', 6, '01病原体', '肺炎克雷伯菌'),
    ('P001', 1, '横断面调查1', 7, '09入院主要诊断', '急性阑尾炎'),
    ('P001', 1, '横断面调查1', 8, '37诊断编码1', '');
