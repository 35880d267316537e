/*
 * Tests personal details and the resume record in zp_ResumeBiz. The tests add and update personal
 * details, an update that also refreshes the edit time of the given resume. They also create,
 * count and edit resumes field by field, read a whole resume only together with its owner's ID,
 * and delete a resume along with its education, language and work rows. There is no constructor,
 * so each test calls Lookups() itself.
 */
using System.Data;
using System.Data.SqlClient;
using Xunit;
using zp_Biz;
using zp_Model;

namespace zp_Tests
{
    /// <summary>
    /// Personal details (zp_UserBasicInfoBiz) and resumes (zp_ResumeBiz).
    /// </summary>
    public class ResumeTests : DbTest
    {
        private readonly zp_ResumeBiz biz = new zp_ResumeBiz();

        [Fact]
        public void PersonalDetailsAddReadUpdate()
        {
            Lookups();
            int user = NewUser("seeker", 0);
            zp_UserBasicInfoBiz info = new zp_UserBasicInfoBiz();
            // Before any details are added, Select_UserBasicInfo returns an object with Ub_ID 0,
            // not null.
            Assert.Equal(0, info.Select_UserBasicInfo(user.ToString()).Ub_ID);
            Assert.True(info.Add_UserBasicInfo(BasicInfo(user, "张三")));

            zp_UserBasicInfo be = info.Select_UserBasicInfo(user.ToString());
            Assert.NotEqual(0, be.Ub_ID);
            Assert.Equal("张三", be.Ub_Name);
            // The birthday comes back as year-month-day text in Ub_BirthdayStr.
            Assert.Equal("1990-05-01", be.Ub_BirthdayStr);
            Assert.Equal(110100, be.City_CodeJZ);

            zp_Resume res = new zp_Resume();
            res.User_ID = user;
            res.Res_Name = "简历";
            // Add_ResumeName inserts a resume from its name and user, and Select_ResumeID then
            // reads its ID back as a string.
            biz.Add_ResumeName(res);
            string resID = biz.Select_ResumeID(res);
            // Setting the edit time to an old date first shows that UpDate_UserBasicInfo moves
            // res_EditTime of the given resume to today.
            Exec("update zp_Resume set res_EditTime=@old", new SqlParameter("@old", "2000-01-01"));
            be.Ub_Name = "张三丰";
            Assert.True(info.UpDate_UserBasicInfo(be, resID));
            Assert.Equal("张三丰", info.Select_UserBasicInfo(user.ToString()).Ub_Name);
            Assert.Equal(Today, biz.GetEditTime(user.ToString()));

            Assert.Equal("汉族", info.GetMinZuByID(2));
            Assert.Equal("团员", info.GetPoliticalByID(2));
            // An unknown ID gives an empty string.
            Assert.Equal("", info.GetMinZuByID(9));
        }

        [Fact]
        public void ResumeCreateListAndEdit()
        {
            Lookups();
            int user = NewUser("seeker", 0);
            // For a user with no resume, Select_ResumeID gives "" and GetResumeCount gives "0",
            // both as strings.
            Assert.Equal("", biz.Select_ResumeID(new zp_Resume { User_ID = user }));
            Assert.Equal("0", biz.GetResumeCount(user.ToString()));
            int first = NewResume(user, "第一份");
            int second = NewResume(user, "第二份");
            Assert.True(second > first);

            DataSet mine = biz.GetResumeByUser(user.ToString());
            Assert.Equal(2, Rows(mine));
            // The newest resume is listed first.
            Assert.Equal(second.ToString(), mine.Tables["zp_Resume"].Rows[0]["res_ID"].ToString());
            Assert.Equal("2", biz.GetResumeCount(user.ToString()));
            Assert.Equal(Today, biz.GetEditTime(user.ToString()));

            // Each update returns the number of rows changed: 1 for a known resume, and 0 for an
            // unknown ID, as the last assertion shows.
            Assert.Equal(1, biz.update_ResumeName(first.ToString(), "改名"));
            Assert.Equal(1, biz.update_ResumeSkill(first.ToString(), "C#"));
            zp_Resume goal = new zp_Resume { Res_ID = first, Res_GoalName = "架构师", Res_GoalScore = "90" };
            Assert.Equal(1, biz.update_GoalScore(goal));
            zp_Resume wish = new zp_Resume { Res_ID = first, Trade_ID = 2, Sort_ID = 2, Jw_CityName = "北京", Jw_WillMoney = 8000 };
            Assert.Equal(1, biz.update_ResumeWish2(wish));

            // The "ResumeInfo" row reflects every field set by the four updates above.
            DataRow row = biz.GetResumeInfo(first.ToString()).Tables["ResumeInfo"].Rows[0];
            Assert.Equal("改名", row["res_Name"].ToString());
            Assert.Equal("C#", row["res_Skill"].ToString());
            Assert.Equal("架构师", row["Res_GoalName"].ToString());
            Assert.Equal("90", row["Res_GoalScore"].ToString());
            Assert.Equal("北京", row["Jw_CityName"].ToString());
            Assert.Equal(0, biz.update_ResumeName("999", "无"));
        }

        [Fact]
        public void GetResumeReadsTheWholeResumeOfItsOwnerOnly()
        {
            Lookups();
            int user = NewUser("seeker", 0);
            int res = NewResume(user, "全文");
            // GetResume needs both the resume ID and the owner's ID, and its row joins in the
            // city, job-sort and start-time names.
            DataSet whole = biz.GetResume(res.ToString(), user.ToString());
            Assert.Equal(1, Rows(whole));
            DataRow row = whole.Tables["zp_Resume"].Rows[0];
            Assert.Equal("全文", row["res_Name"].ToString());
            Assert.Equal("北京市", row["city_name"].ToString());
            Assert.Equal("程序员", row["Sort_name"].ToString());
            Assert.Equal("随时", row["dg_DaoGang"].ToString());

            // A wrong owner gives an empty DataSet, but an unknown resume ID gives null.
            Assert.Equal(0, Rows(biz.GetResume(res.ToString(), "999")));
            Assert.Null(biz.GetResume("999", user.ToString()));
            // GetJobID returns the ID string when the job exists and "" when it does not.
            Assert.Equal("2", biz.GetJobID("2"));
            Assert.Equal("", biz.GetJobID("9"));
        }

        [Fact]
        public void DeleteResumeTakesItsParts()
        {
            Lookups();
            int user = NewUser("seeker", 0);
            int res = NewResume(user, "删");
            int kept = NewResume(user, "留");
            foreach (int id in new int[] { res, kept })
            {
                // Each of the two resumes gets one row in each part table, so the delete can be
                // checked resume by resume.
                Assert.Equal(1, biz.update_ResumeEduLanExp(
                    new zp_Education { User_ID = user, Res_ID = id, Pro_ID = 2, Qua_ID = 2 },
                    new zp_ResumeLanguage { User_ID = user, Res_ID = id, Lan_ID = 2, Qua_ID = 2 },
                    new zp_ResumeJobExperience { User_ID = user, Res_ID = id, Trade_ID = 2, Pro_ID = 2, Size_ID = 2 }));
            }
            // Delete_Resume removes only this resume's part rows, and the kept resume's rows stay,
            // as the loop below checks table by table.
            Assert.True(biz.Delete_Resume(new zp_Resume { Res_ID = res }));

            Assert.Equal("1", biz.GetResumeCount(user.ToString()));
            foreach (string table in new string[] { "zp_Education", "zp_ResumeLanguage", "zp_ResumeJobExperience" })
            {
                Assert.Equal("0", Scalar("select count(*) from " + table + " where res_ID=@id", new SqlParameter("@id", res)));
                Assert.Equal("1", Scalar("select count(*) from " + table + " where res_ID=@id", new SqlParameter("@id", kept)));
            }
        }
    }
}
