-- The host's tables that ContagionInterface reads and writes, with the columns its SQL names.
-- On the host these live in its Oracle database; here in PostgreSQL.

create table if not exists EMR_MED_REP_FILE_ELEM (
    PATIENT_ID varchar(20) not null,
    VISIT_ID integer not null,
    FILE_NAME varchar(100) not null,
    ELEM_NO integer,
    ELEM_NAME varchar(100),
    ELEM_TEXT varchar(2000)
);

create table if not exists MR_FILE_INDEX (
    PATIENT_ID varchar(20) not null,
    VISIT_ID integer not null,
    FILE_NAME varchar(100) not null,
    MR_CODE varchar(20),
    TOPIC varchar(100),
    CREATE_DATE_TIME timestamp,
    MR_CLASS varchar(10),
    FILE_FLAG varchar(1)
);

create table if not exists OPERATION_RECORD (
    PATIENT_ID varchar(20) not null,
    VISIT_ID integer not null,
    INP_NO varchar(20),
    FILE_NO integer,
    ADMISSION_DATE_TIME timestamp,
    OPERATION_NO integer not null,
    OPERATION_NAME varchar(200),
    OPERATION_CODE varchar(20),
    OPERATION_CUT varchar(20)
);

create table if not exists PATS_IN_HOSPITAL (
    PATIENT_ID varchar(20) not null,
    VISIT_ID integer not null,
    ADMISSION_DATE_TIME timestamp
);

create table if not exists PAT_VISIT (
    PATIENT_ID varchar(20) not null,
    VISIT_ID integer not null,
    DISCHARGE_DATE_TIME timestamp
);

create table if not exists PAT_MASTER_INDEX (
    PATIENT_ID varchar(20) not null,
    DATE_OF_BIRTH timestamp
);

create table if not exists DEPT_DICT (
    DEPT_NAME varchar(100),
    DEPT_NAME_MINKE varchar(100)
);

-- The code lists that the report card's answers are coded through.
create table if not exists dict_baseinfo (dict_name varchar(20), dict_desc varchar(200), dict_code varchar(20));
create table if not exists dict_area (dict_name varchar(20), dict_desc varchar(200), dict_code varchar(20));
create table if not exists dict_disease (dict_name varchar(20), dict_desc varchar(200), dict_code varchar(20));
create table if not exists dict_h1n1info (dict_name varchar(20), dict_desc varchar(200), dict_code varchar(20));
create table if not exists dict_szkb (dict_name varchar(20), dict_desc varchar(200), dict_code varchar(20));
create table if not exists dict_hasinfo (dict_name varchar(20), dict_desc varchar(200), dict_code varchar(20));
