/*
 * Tests the per-resume sub-records: education, language and work-history rows, plus the combined
 * insert in zp_ResumeBiz. The constructor adds a third qualification and creates a seeker with one
 * resume, and every row in these tests uses that resume's ID. Each row type is inserted twice,
 * listed by resume with names joined in from the lookup tables, read by its own ID, updated and
 * deleted. After a delete, the by-ID read returns null.
 */
using System;
using System.Data;
using Xunit;
using zp_Biz;
using zp_Model;

namespace zp_Tests
{
    /// <summary>
    /// Education (zp_EducationBiz), languages (zp_ResumeLanguageBiz), work history
    /// (zp_ResumeJobExperienceBiz, zp_ResumeBiz.update_ResumeEduLanExp).
    /// </summary>
    public class ResumePartsTests : DbTest
    {
        private readonly int user;
        private readonly int res;

        public ResumePartsTests()
        {
            Lookups();
            // A third qualification lets the two education rows carry different Qua_ID values.
            Insert("zp_Qualification", "qua_ID,qua_Name", 3, "硕士");
            user = NewUser("seeker", 0);
            res = NewResume(user, "简历");
        }

        [Fact]
        public void EducationRows()
        {
            zp_EducationBiz biz = new zp_EducationBiz();
            zp_Education edu = new zp_Education { User_ID = user, Res_ID = res, Edu_School = "北大", Pro_ID = 2, Qua_ID = 3 };
            Assert.True(biz.Insert_Education(edu));
            // Select_EducationID finds the ID of the row just inserted from the object's fields,
            // and the second call gives a larger ID.
            int first = Convert.ToInt32(biz.Select_EducationID(edu));
            edu.Edu_School = "清华";
            edu.Qua_ID = 2;
            Assert.True(biz.Insert_Education(edu));
            int second = Convert.ToInt32(biz.Select_EducationID(edu));
            Assert.True(second > first);

            DataSet list = biz.GetEducationByResID(res.ToString());
            Assert.Equal(2, Rows(list));
            // The listing returns the newer row first and joins in the professional name through
            // Pro_ID.
            Assert.Equal("清华", list.Tables["zp_Education"].Rows[0]["edu_School"].ToString());
            Assert.Equal("计算机科学", list.Tables["zp_Education"].Rows[0]["pro_Name"].ToString());

            zp_Education one = biz.GetEducationByEduID(first.ToString());
            Assert.Equal("北大", one.Edu_School);
            Assert.Equal(res, one.Res_ID);
            one.Edu_School = "复旦";
            Assert.True(biz.Update_Education(one));
            Assert.Equal("复旦", biz.GetEducationByEduID(first.ToString()).Edu_School);
            Assert.True(biz.Delete_Education(one));
            // After the delete, the by-ID read returns null and a second delete returns false.
            Assert.Null(biz.GetEducationByEduID(first.ToString()));
            Assert.False(biz.Delete_Education(one));
        }

        [Fact]
        public void LanguageRows()
        {
            // A third language lets the two language rows differ in Lan_ID.
            Insert("zp_Language", "lan_ID,lan_Name", 3, "日语");
            zp_ResumeLanguageBiz biz = new zp_ResumeLanguageBiz();
            Assert.True(biz.Insert_ResumeLanguage(new zp_ResumeLanguage { User_ID = user, Res_ID = res, Lan_ID = 2, Qua_ID = 2 }));
            Assert.True(biz.Insert_ResumeLanguage(new zp_ResumeLanguage { User_ID = user, Res_ID = res, Lan_ID = 3, Qua_ID = 2 }));

            DataSet list = biz.GetResLanByResID(res.ToString());
            Assert.Equal(2, Rows(list));
            // The first listed row is the later insert, with both the language name and the
            // language-qualification name joined in.
            Assert.Equal("日语", list.Tables["zp_ResumeLanguage"].Rows[0]["lan_Name"].ToString());
            Assert.Equal("良好", list.Tables["zp_ResumeLanguage"].Rows[0]["lq_Name"].ToString());

            // Row 1 is the earlier insert, which has Lan_ID 2, as the next assertion checks.
            string rl = list.Tables["zp_ResumeLanguage"].Rows[1]["rl_ID"].ToString();
            zp_ResumeLanguage one = biz.GetResLanByRLID(rl);
            Assert.Equal(2, one.Lan_ID);
            one.Lan_ID = 3;
            Assert.True(biz.Update_ResumeLanguage(one));
            Assert.Equal(3, biz.GetResLanByRLID(rl).Lan_ID);
            Assert.True(biz.Delete_ResumeLanguage(one));
            Assert.Null(biz.GetResLanByRLID(rl));
            Assert.Equal(1, Rows(biz.GetResLanByResID(res.ToString())));
        }

        [Fact]
        public void WorkHistoryRows()
        {
            zp_ResumeJobExperienceBiz biz = new zp_ResumeJobExperienceBiz();
            zp_ResumeJobExperience exp = new zp_ResumeJobExperience { User_ID = user, Res_ID = res, Exp_CompanyName = "甲公司", Trade_ID = 2, Pro_ID = 2, Size_ID = 2 };
            Assert.True(biz.Insert_JobExperience(exp));
            // The ID is read right after the first insert, before the second row with the same
            // resume exists.
            string first = biz.Select_ResExperienceID(exp);
            exp.Exp_CompanyName = "乙公司";
            Assert.True(biz.Insert_JobExperience(exp));

            DataSet list = biz.GetResJobExpByResID(res.ToString());
            Assert.Equal(2, Rows(list));
            // As with education, the newer work row is listed first.
            Assert.Equal("乙公司", list.Tables["zp_ResumeJobExperience"].Rows[0]["exp_CompanyName"].ToString());
            Assert.Equal("民营", list.Tables["zp_ResumeJobExperience"].Rows[0]["pro_Name"].ToString());

            zp_ResumeJobExperience one = biz.GetResJobExpByExpID(first);
            Assert.Equal("甲公司", one.Exp_CompanyName);
            // Exp_ID is set from the known ID before the update and delete calls that follow.
            one.Exp_ID = Convert.ToInt32(first);
            one.Exp_Job = "工程师";
            Assert.True(biz.Update_JobExperience(one));
            Assert.Equal("工程师", biz.GetResJobExpByExpID(first).Exp_Job);
            Assert.True(biz.Delete_JobExperience(one));
            Assert.Null(biz.GetResJobExpByExpID(first));
        }

        [Fact]
        public void EducationLanguageAndWorkTogether()
        {
            zp_Education edu = new zp_Education { User_ID = user, Res_ID = res, Pro_ID = 2, Qua_ID = 2 };
            zp_ResumeLanguage lan = new zp_ResumeLanguage { User_ID = user, Res_ID = res, Lan_ID = 2, Qua_ID = 2 };
            zp_ResumeJobExperience exp = new zp_ResumeJobExperience { User_ID = user, Res_ID = res, Trade_ID = 2, Pro_ID = 2, Size_ID = 2 };
            // update_ResumeEduLanExp inserts all three rows and returns 1. It also writes each new
            // row's ID back into the object that was passed in, which is why the three IDs are no
            // longer 0.
            Assert.Equal(1, new zp_ResumeBiz().update_ResumeEduLanExp(edu, lan, exp));
            Assert.NotEqual(0, edu.Edu_ID);
            Assert.NotEqual(0, lan.Rl_ID);
            Assert.NotEqual(0, exp.Exp_ID);
            Assert.Equal(1, Rows(new zp_EducationBiz().GetEducationByResID(res.ToString())));
            Assert.Equal(1, Rows(new zp_ResumeLanguageBiz().GetResLanByResID(res.ToString())));
            Assert.Equal(1, Rows(new zp_ResumeJobExperienceBiz().GetResJobExpByResID(res.ToString())));
        }
    }
}
