/*
 * Calls the back-office data classes directly, as the admin pages do. One test covers admin
 * accounts and another shows that admin login refuses seekers and employers. Others list, search
 * and reset ordinary users, and one checks that Delete_User removes a user's rows from every table
 * that holds them while leaving other users untouched.
 */
using System.Data;
using System.Data.SqlClient;
using Xunit;
using zp_Biz;
using zp_Dao;
using zp_Model;

namespace zp_Tests
{
    /// <summary>
    /// Admins and users (zp_AUserDao), a member's records and a member's activity
    /// (the other zp_A*Dao classes), called on the DAOs as the back office's pages do.
    /// </summary>
    public class BackOfficeTests : DbTest
    {
        /// <summary>
        /// Shared by all tests. xUnit still makes a new instance for each test.
        /// </summary>
        private readonly zp_AUserDao users = new zp_AUserDao();

        [Fact]
        public void AdminsLogInAndManageOtherAdmins()
        {
            // User_Repeat reports whether a name is already taken: false before registration and
            // true after.
            Assert.False(users.User_Repeat("admin"));
            Assert.True(users.User_Register(new zp_User { User_Name = "admin", User_Pwd = "pwd" }));
            Assert.True(users.User_Repeat("admin"));
            zp_User admin = users.User_Login(new zp_User { User_Name = "admin", User_Pwd = "pwd" });
            Assert.NotEqual(0, admin.User_ID);
            // The model never set User_Type, so registering through zp_AUserDao must store type 2,
            // the admin type.
            Assert.Equal(2, admin.User_Type);
            Assert.True(users.Update_Login(admin.User_ID.ToString()));
            // One Update_Login call leaves User_LoginNum at 1, so the call adds one to a count
            // that starts at 0.
            Assert.Equal(1, users.GetUserAllInfo(admin.User_ID.ToString()).User_LoginNum);

            // SelectOldPwd compares the given text with the stored password, which is how the
            // change-password page checks the old one.
            Assert.True(users.SelectOldPwd("pwd", admin.User_ID.ToString()));
            Assert.False(users.SelectOldPwd("bad", admin.User_ID.ToString()));
            admin.User_Pwd = "new";
            // User_UpdatePwd writes admin.User_Pwd for admin.User_ID, so the new password must be
            // set on the object first.
            Assert.True(users.User_UpdatePwd(admin));
            Assert.True(users.SelectOldPwd("new", admin.User_ID.ToString()));

            users.User_Register(new zp_User { User_Name = "admin2", User_Pwd = "pwd" });
            DataSet managers = users.GetManagerUser();
            Assert.Equal(2, Rows(managers));
            // Row 1 is admin2 because GetManagerUser lists admins in the order they were created.
            string second = managers.Tables["zp_User"].Rows[1]["user_ID"].ToString();
            Assert.Equal("admin2", users.GetManagerUserByID(second).User_Name);
            Assert.True(users.Delete_Manager(second));
            Assert.Equal(1, Rows(users.GetManagerUser()));
        }

        [Fact]
        public void AdminLogInAcceptsOnlyUserType2()
        {
            NewUser("seeker", 0);
            NewUser("employer", 1);
            // A failed admin login returns a zp_User whose User_ID is 0, not null. Users of types
            // 0 and 1 get this even with the right password.
            Assert.Equal(0, users.User_Login(new zp_User { User_Name = "seeker", User_Pwd = "pwd" }).User_ID);
            Assert.Equal(0, users.User_Login(new zp_User { User_Name = "employer", User_Pwd = "pwd" }).User_ID);
        }

        [Fact]
        public void ListSearchAndResetUsers()
        {
            Lookups();
            int seeker = NewUser("seeker", 0);
            new zp_UserBasicInfoBiz().Add_UserBasicInfo(BasicInfo(seeker, "李四"));
            int employer = NewUser("employer", 1);
            NewCompany(employer, "甲公司");
            users.User_Register(new zp_User { User_Name = "admin", User_Pwd = "pwd" });

            // One seeker and one employer, while GetAllUser counts 2 of the 3 accounts, so the
            // admin is left out of every list.
            Assert.Equal(1, Rows(users.GetPersonalUser()));
            Assert.Equal(1, Rows(users.GetCompanyUser()));
            Assert.Equal(2, Rows(users.GetAllUser()));
            // SelectPerByCon matches part of a seeker's name ("李" in "李四") and SelectComByCon
            // matches part of a company name. Neither matches the other kind's text.
            Assert.Equal(seeker.ToString(), users.SelectPerByCon("李").Tables["zp_User"].Rows[0]["user_ID"].ToString());
            Assert.Equal(0, Rows(users.SelectPerByCon("甲")));
            Assert.Equal(employer.ToString(), users.SelectComByCon("甲").Tables["zp_User"].Rows[0]["user_ID"].ToString());
            Assert.Equal(0, Rows(users.SelectComByCon("李")));

            Assert.True(users.ResetPassword(seeker.ToString(), "reset"));
            // The stored password is read back exactly as set ("reset").
            Assert.Equal("reset", users.GetUserAllInfo(seeker.ToString()).User_Pwd);
        }

        [Fact]
        public void DeleteUsersTakesAllTheirData()
        {
            Lookups();
            int seeker = NewUser("seeker", 0);
            // The seeker's resume is linked below to education, language, experience, an
            // application, a saved job and a received resume, so that Delete_User has rows to
            // remove in each table.
            int res = NewResume(seeker, "简历");
            int employer = NewUser("employer", 1);
            int com = NewCompany(employer, "甲公司");
            int rel = NewPosting(employer, com, "职位");
            // A second seeker and resume that must survive, showing that the deletes are limited
            // to the listed IDs.
            int keep = NewUser("keep", 0);
            NewResume(keep, "留下");
            new zp_ResumeBiz().update_ResumeEduLanExp(
                new zp_Education { User_ID = seeker, Res_ID = res },
                new zp_ResumeLanguage { User_ID = seeker, Res_ID = res },
                new zp_ResumeJobExperience { User_ID = seeker, Res_ID = res });
            new zp_PhotoBiz().Insert_Photo(new zp_Photo { User_ID = seeker });
            new zp_JobLetterBiz().Insert_JobLetter(new zp_JobLetter { User_ID = seeker });
            new zp_JobApplyBiz().Insert_JobApply(new zp_JobApply { User_ID = seeker, Cuser_ID = employer, Rel_ID = rel });
            new zp_JobStowBiz().Insert_JobStow(new zp_JobStow { User_ID = seeker, Cuser_ID = employer, Rel_ID = rel });
            new zp_CompanyResumeBiz().Insert_CompanyResume(new zp_CompanyResume { User_ID = employer, Com_ID = com, Rel_ID = rel, Puser_ID = seeker, Res_ID = res });
            // Supply-and-demand notices, products and fairs are rows owned by the employer and its
            // company, added straight into the tables.
            Insert("gq_SupplyDemand", "user_ID,com_ID", employer, com);
            Insert("gq_IssueProduct", "user_ID,com_ID", employer, com);
            Insert("gq_Show", "user_ID,com_ID", employer, com);

            // Two IDs in one comma-separated list. An ID with no user ("999") makes Delete_User
            // return false.
            Assert.True(users.Delete_User(seeker + "," + employer));
            Assert.False(users.Delete_User("999"));

            string[] tables =
            {
                "zp_User", "zp_UserBasicInfo", "zp_Resume", "zp_JobStow", "zp_JobApply", "zp_JobLetter", "zp_Photo",
                "zp_Education", "zp_ResumeJobExperience", "zp_ResumeLanguage", "zp_CompanyResume", "zp_Company",
                "zp_ReleaseJob", "gq_SupplyDemand", "gq_IssueProduct", "gq_Show"
            };
            foreach (string table in tables)
            {
                // The same check runs on each of the sixteen tables: no row may keep either
                // deleted user_ID.
                Assert.Equal("0", Scalar("select count(*) from " + table + " where user_ID in (@a,@b)", new SqlParameter("@a", seeker), new SqlParameter("@b", employer)));
            }
            // Only the "keep" user and its resume are left.
            Assert.Equal("1", Scalar("select count(*) from zp_User"));
            Assert.Equal("1", Scalar("select count(*) from zp_Resume"));
        }
    }
}
