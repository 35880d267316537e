-- 招聘网站与供求信息的数据库结构：DAO的SQL所用的每个表和列。
-- The lookup tables (trades, jobs, cities, ...) hold the site's own data; no rows are added here.

create table zp_User (
    user_ID int identity(1,1) primary key,
    user_Email nvarchar(100),
    user_IsOpen int default 0,
    user_Name nvarchar(50),
    user_Pwd nvarchar(50),
    user_Type int,
    user_RegistTime nvarchar(30),
    user_LastLoginTime nvarchar(30),
    user_LoginNum int default 0,
    user_Sub nvarchar(1000),
    user_HasSend nvarchar(4000) default ''
);

create table zp_UserBasicInfo (
    ub_ID int identity(1,1) primary key,
    user_ID int,
    ub_Name nvarchar(50),
    ub_Sex int,
    ub_MarryState int,
    ub_Birthday datetime,
    ub_Hight nvarchar(20),
    ub_Country nvarchar(50),
    mz_ID int,
    city_CodeJZ int,
    city_CodeHK int,
    cer_ID int,
    ub_Certificate nvarchar(50),
    qua_ID int,
    ub_GraduationTime nvarchar(30),
    pol_ID int,
    con1_ID int,
    ub_ContactNumber1 nvarchar(50),
    con2_ID1 int,
    ub_ContactNumber2 nvarchar(50),
    con2_ID2 int,
    ub_ContactNumber3 nvarchar(50),
    ub_Address nvarchar(200),
    ub_Postcode nvarchar(20),
    ub_HomePage nvarchar(200)
);

create table zp_Resume (
    res_ID int identity(1,1) primary key,
    res_Name nvarchar(100),
    user_ID int,
    res_State int,
    res_CreartTime nvarchar(30),
    res_EditTime nvarchar(30),
    Trade_ID int,
    Sort_ID int,
    Jl_ID int,
    WorkTime_ID int,
    Jw_ForeignWork int,
    Jw_CurrentMoney float,
    Jn_ID int,
    Jw_Trade nvarchar(200),
    Jw_JobSort nvarchar(200),
    Jw_CityName nvarchar(200),
    Jw_WillMoney float,
    Jw_DaoGang int,
    Jw_Remark nvarchar(1000),
    Res_GoalScore nvarchar(50),
    Res_GoalName nvarchar(200),
    res_Skill nvarchar(4000),
    res_Count int default 0,
    res_TJ int default 0,
    res_TJDate nvarchar(30)
);

create table zp_Education (
    edu_ID int identity(1,1) primary key,
    user_ID int,
    res_ID int,
    edu_BeginTime nvarchar(30),
    edu_EndTime nvarchar(30),
    edu_School nvarchar(100),
    edu_SchoolAddress nvarchar(200),
    pro_ID int,
    edu_ProName nvarchar(100),
    qua_ID int,
    edu_ProRemark nvarchar(1000)
);

create table zp_ResumeLanguage (
    rl_ID int identity(1,1) primary key,
    user_ID int,
    res_ID int,
    lan_ID int,
    qua_ID int
);

create table zp_ResumeJobExperience (
    exp_ID int identity(1,1) primary key,
    user_ID int,
    res_ID int,
    exp_BeginTime nvarchar(30),
    exp_EndTime nvarchar(30),
    exp_CompanyName nvarchar(100),
    trade_ID int,
    pro_ID int,
    size_ID int,
    exp_CompanyAddress nvarchar(200),
    exp_Part nvarchar(100),
    exp_Job nvarchar(100),
    exp_Des nvarchar(4000),
    exp_Reason nvarchar(1000)
);

create table zp_Photo (
    p_ID int identity(1,1) primary key,
    user_ID int,
    p_UserPhotoPath nvarchar(200),
    p_IsOpen int
);

create table zp_JobLetter (
    jl_ID int identity(1,1) primary key,
    user_ID int,
    jl_Title nvarchar(100),
    jl_Content nvarchar(4000),
    jl_Time nvarchar(30)
);

create table zp_JobApply (
    ja_ID int identity(1,1) primary key,
    user_ID int,
    cuser_ID int,
    rel_ID int,
    ja_ApplyTime nvarchar(30)
);

create table zp_JobStow (
    js_ID int identity(1,1) primary key,
    user_ID int,
    cuser_ID int,
    rel_ID int,
    js_StowTime nvarchar(30)
);

create table zp_Company (
    com_ID int identity(1,1) primary key,
    user_ID int,
    com_Name nvarchar(100),
    com_Address nvarchar(200),
    com_Phone nvarchar(50),
    com_People nvarchar(50),
    com_Info nvarchar(4000),
    pro_ID int,
    size_ID int,
    com_URL nvarchar(200),
    trade_ID int,
    city_Code int,
    com_Date nvarchar(30),
    com_Count int default 0,
    com_TJ int default 0,
    com_TJDate nvarchar(30)
);

create table zp_CompanyResume (
    cr_ID int identity(1,1) primary key,
    user_ID int,
    com_ID int,
    rel_ID int,
    cr_Time nvarchar(30),
    puser_ID int,
    res_ID int,
    cr_Stow int,
    jl_ID int
);

create table zp_ReleaseJob (
    rel_ID int identity(1,1) primary key,
    rel_Name nvarchar(100),
    user_ID int,
    com_ID int,
    rel_CreateTime nvarchar(30),
    rel_EditTime nvarchar(30),
    job_ID int,
    sort_ID int,
    jn_ID int,
    rel_EndTime nvarchar(30),
    rel_Number nvarchar(50),
    rel_Description nvarchar(4000),
    money_ID int,
    rel_Deal nvarchar(200),
    exp_ID int,
    qua_ID int,
    lan_ID int,
    lq_ID int,
    rel_Rest nvarchar(1000),
    rel_Count int default 0
);

create table zp_Email (
    e_ID int identity(1,1) primary key,
    e_FEmail nvarchar(100),
    e_Title nvarchar(200),
    e_Content nvarchar(4000),
    e_Smtp nvarchar(100),
    e_Login nvarchar(100),
    e_Pwd nvarchar(100),
    e_FuJian nvarchar(200),
    e_Type int,
    e_Date datetime
);

-- 基础数据表
create table zp_Trade (trade_ID int primary key, trade_Name nvarchar(50), trade_Count int default 0);
create table zp_Job (job_ID int primary key, job_Name nvarchar(50));
create table zp_JobSort (sort_ID int primary key, sort_Name nvarchar(50), job_ID int);
create table zp_JobLevel (jl_ID int primary key, jl_Name nvarchar(50));
create table zp_WorkTime (wt_ID int primary key, wt_Name nvarchar(50));
create table zp_Province (province_Code int primary key, province_Name nvarchar(50));
create table zp_City (city_Code int primary key, city_Name nvarchar(50), province_Code int);
create table zp_DaoGang (dg_ID int primary key, dg_DaoGang nvarchar(50));
create table zp_JobNature (jn_ID int primary key, jn_Name nvarchar(50));
create table zp_Professional (pro_ID int primary key, pro_Name nvarchar(50));
create table zp_Qualification (qua_ID int primary key, qua_Name nvarchar(50));
create table zp_Language (lan_ID int primary key, lan_Name nvarchar(50));
create table zp_LanguageQualification (lq_ID int primary key, lq_Name nvarchar(50));
create table zp_CompanyPorperty (pro_ID int primary key, pro_Name nvarchar(50));
create table zp_CompanySize (size_ID int primary key, size_Name nvarchar(50));
create table zp_JobMoney (money_ID int primary key, money_Name nvarchar(50));
create table zp_JobExperience (exp_ID int primary key, exp_Name nvarchar(50));
create table zp_EmailType (et_ID int primary key, et_Name nvarchar(50));
create table zp_MinZu (mz_ID int primary key, mz_Name nvarchar(50));
create table zp_Political (pol_ID int primary key, pol_Name nvarchar(50));
create table zp_Contact1 (con1_ID int primary key, con1_Number nvarchar(50));
create table gq_Trade (t_ID int primary key, t_Name nvarchar(50));
create table gq_TradeSort (sort_ID int primary key, sort_Name nvarchar(50), t_ID int);

-- 供求信息
create table gq_Catena (
    c_ID int identity(1,1) primary key,
    user_ID int,
    com_ID int,
    c_Name nvarchar(50)
);

create table gq_SupplyDemand (
    sd_ID int identity(1,1) primary key,
    user_ID int,
    com_ID int,
    st_ID int,
    sd_Title nvarchar(100),
    sd_Brand nvarchar(50),
    t_ID int,
    sort_ID int,
    sd_GDate nvarchar(30),
    sd_JDate nvarchar(30),
    sd_Key nvarchar(100),
    sd_Content nvarchar(4000),
    sd_Photo nvarchar(200),
    sd_Spec nvarchar(100),
    sd_Count nvarchar(50),
    sd_Price nvarchar(50)
);

create table gq_IssueProduct (
    ip_ID int identity(1,1) primary key,
    user_ID int,
    com_ID int,
    ip_Title nvarchar(100),
    ip_Key nvarchar(100),
    ip_Spec nvarchar(100),
    ip_Brand nvarchar(50),
    ip_Address nvarchar(200),
    t_ID int,
    sort_ID int,
    ip_Content nvarchar(4000),
    ip_Photo nvarchar(200),
    ip_Count nvarchar(50),
    ip_Price nvarchar(50),
    c_ID int,
    ip_FDate nvarchar(30)
);

create table gq_Show (
    s_ID int identity(1,1) primary key,
    user_ID int,
    com_ID int,
    s_Name nvarchar(100),
    s_BDate nvarchar(30),
    s_EDate nvarchar(30),
    s_Exhibition nvarchar(100),
    s_ZUnit nvarchar(100),
    s_CUnit nvarchar(100),
    s_Content nvarchar(4000),
    s_Area nvarchar(50),
    s_Money nvarchar(50),
    s_People nvarchar(50),
    s_Company nvarchar(100),
    province_ID int,
    city_ID int,
    s_Address nvarchar(200),
    s_Code nvarchar(20),
    s_Phone nvarchar(50),
    s_Fax nvarchar(50),
    s_Tel nvarchar(50),
    s_Email nvarchar(100),
    s_URL nvarchar(200),
    s_Date nvarchar(30)
);

create table gq_StowCompany (
    sc_ID int identity(1,1) primary key,
    user_ID int,
    com_ID int,
    user_SID int,
    com_SID int,
    sc_Date datetime
);

create table gq_StowProduct (
    sp_ID int identity(1,1) primary key,
    user_ID int,
    com_ID int,
    user_SID int,
    com_SID int,
    ip_ID int,
    sp_Date datetime
);

create table gq_StowShow (
    ss_ID int identity(1,1) primary key,
    user_ID int,
    com_ID int,
    user_SID int,
    com_SID int,
    s_ID int,
    ss_Date datetime
);

create table gq_StowSupply (
    ss_ID int identity(1,1) primary key,
    user_ID int,
    com_ID int,
    user_SID int,
    com_SID int,
    sd_ID int,
    ss_Date datetime
);
