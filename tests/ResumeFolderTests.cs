/*
 * Tests resume search in zp_ResumeBiz and the employer's resume folder in zp_CompanyResumeBiz. The
 * constructor creates a seeker with one resume and a cover letter, and an employer with a company
 * and one posting. Sent builds the folder row for that resume sent to that posting. The folder
 * tests show that a received resume is stored once per day for the same sender and posting, and a
 * kept resume only once. They also show that deletes depend on the Cr_Stow flag, and that
 * ValidateCRID accepts only IDs that belong to the employer.
 */
using System.Data;
using System.Data.SqlClient;
using Xunit;
using zp_Biz;
using zp_Model;

namespace zp_Tests
{
    /// <summary>
    /// Finding resumes (zp_ResumeBiz) and the resume folder (zp_CompanyResumeBiz).
    /// </summary>
    public class ResumeFolderTests : DbTest
    {
        private readonly zp_ResumeBiz resumes = new zp_ResumeBiz();
        private readonly zp_CompanyResumeBiz folder = new zp_CompanyResumeBiz();
        private readonly int seeker;
        private readonly int res;
        private readonly int employer;
        private readonly int com;
        private readonly int rel;
        private readonly int letter;

        public ResumeFolderTests()
        {
            Lookups();
            seeker = NewUser("seeker", 0);
            res = NewResume(seeker, "Java简历");
            employer = NewUser("employer", 1);
            com = NewCompany(employer, "甲公司");
            rel = NewPosting(employer, com, "Java工程师");
            new zp_JobLetterBiz().Insert_JobLetter(new zp_JobLetter { User_ID = seeker, Jl_Title = "求职信", Jl_Content = "内容", Jl_Time = "2026-01-01" });
            // The letter's ID is read back as the highest jl_ID, because Insert_JobLetter returns
            // only a bool.
            letter = int.Parse(Scalar("select max(jl_ID) from zp_JobLetter"));
        }

        /// <summary>
        /// Sent returns a new object on every call, so a test can change one copy without affecting
        /// later calls. Cr_Stow 0 makes it a received resume, and it carries the cover letter.
        /// </summary>
        private zp_CompanyResume Sent()
        {
            return new zp_CompanyResume { User_ID = employer, Com_ID = com, Rel_ID = rel, Puser_ID = seeker, Res_ID = res, Cr_Stow = 0, Jl_ID = letter };
        }

        [Fact]
        public void FindResumes()
        {
            int other = NewResume(NewUser("seeker2", 0), "测试简历");
            // Top20, Top10 and the full list each return both resumes, since only two exist in
            // this test.
            Assert.Equal(2, Rows(resumes.GetResumeTop20()));
            Assert.Equal(2, Rows(resumes.GetResumeTop10()));
            Assert.Equal(2, Rows(resumes.GetAllResume()));
            // The first keyword matches both resumes, while the seeker's name, "张" followed by the
            // user ID, matches only that seeker's resume.
            Assert.Equal(2, Rows(resumes.SelectResByCondition("程序员")));
            Assert.Equal(1, Rows(resumes.SelectResByCondition("张" + seeker)));
            Assert.Equal(2, Rows(resumes.GetResumeByTradeID("2")));
            Assert.Equal(2, Rows(resumes.GetResumeByJob("2")));
            Assert.Equal(2, Rows(resumes.GetResumeByJobSort("2")));

            // With arguments 1, 1 and the prompt text as keyword, both resumes match. With 2, 2
            // and "测试", only the other seeker's resume matches, and 1, 3 with an empty keyword
            // matches none.
            Assert.Equal(2, Rows(resumes.AdvanceSearch(1, 1, "请输入姓名或简历名")));
            DataSet found = resumes.AdvanceSearch(2, 2, "测试");
            Assert.Equal(1, Rows(found));
            Assert.Equal(other.ToString(), found.Tables["zp_Resume"].Rows[0]["res_ID"].ToString());
            Assert.Equal(0, Rows(resumes.AdvanceSearch(1, 3, "")));
        }

        [Fact]
        public void UnknownTradeJobOrSortGivesNull()
        {
            // Unknown trade, job or sort IDs give null rather than an empty DataSet, so callers
            // must check for null.
            Assert.Null(resumes.GetResumeByTradeID("99"));
            Assert.Null(resumes.GetResumeByJob("99"));
            Assert.Null(resumes.GetResumeByJobSort("99"));
        }

        [Fact]
        public void RecommendedResumes()
        {
            Assert.Equal(0, Rows(resumes.GetTJ()));
            // ResTJ marks the resume so that GetTJ lists it, and it returns false for an unknown
            // resume ID.
            Assert.True(resumes.ResTJ(res.ToString()));
            DataSet tj = resumes.GetTJ();
            Assert.Equal(1, Rows(tj));
            Assert.Equal(res.ToString(), tj.Tables["zp_Resume"].Rows[0]["res_ID"].ToString());
            Assert.False(resumes.ResTJ("999"));
        }

        [Fact]
        public void SentResumeIsReceivedOnceADay()
        {
            Assert.True(folder.Insert_CompanyResume(Sent()));
            // A second send on the same day still returns true, but the folder keeps a single row.
            Assert.True(folder.Insert_CompanyResume(Sent()));
            DataSet received = folder.GetCompanyResume(employer.ToString());
            Assert.Equal(1, Rows(received));
            Assert.Equal("求职信", received.Tables["zp_CompanyResume"].Rows[0]["jl_Title"].ToString());

            // After the stored time is moved to an old date, the next send refreshes that row
            // instead of adding one: the count stays 1 and cr_Time becomes today.
            Exec("update zp_CompanyResume set cr_Time=@old", new SqlParameter("@old", "2000-01-01"));
            Assert.True(folder.Insert_CompanyResume(Sent()));
            Assert.Equal("1", Scalar("select count(*) from zp_CompanyResume"));
            Assert.Equal(Today, Scalar("select cr_Time from zp_CompanyResume"));
        }

        [Fact]
        public void KeptResumeIsAddedOnceAndDeleted()
        {
            zp_CompanyResume kept = new zp_CompanyResume { User_ID = employer, Com_ID = com, Rel_ID = rel, Puser_ID = seeker, Res_ID = res, Cr_Stow = 1 };
            Assert.True(folder.Insert_CompanyResume(kept));
            // Adding the same kept resume twice also leaves one row.
            Assert.True(folder.Insert_CompanyResume(kept));
            DataSet list = folder.GetCompanyResumeStow(employer.ToString());
            Assert.Equal(1, Rows(list));
            string cr = list.Tables["zp_CompanyResume"].Rows[0]["cr_ID"].ToString();
            // With flag 0 the kept row is not deleted, and the call returns false; only flag 1,
            // matching its Cr_Stow, removes it.
            Assert.False(folder.Delete_CompanyResume(cr, 0));
            Assert.True(folder.Delete_CompanyResume(cr, 1));
            Assert.Equal(0, Rows(folder.GetCompanyResumeStow(employer.ToString())));
        }

        [Fact]
        public void ValidateCRIDRefusesAnotherCompanysRows()
        {
            int rival = NewUser("rival", 1);
            int rivalCom = NewCompany(rival, "乙公司");
            int rivalRel = NewPosting(rival, rivalCom, "职位");
            folder.Insert_CompanyResume(Sent());
            zp_CompanyResume toRival = Sent();
            toRival.User_ID = rival;
            toRival.Com_ID = rivalCom;
            toRival.Rel_ID = rivalRel;
            folder.Insert_CompanyResume(toRival);
            string mine = Scalar("select cr_ID from zp_CompanyResume where com_ID=@c", new SqlParameter("@c", com));
            string theirs = Scalar("select cr_ID from zp_CompanyResume where com_ID=@c", new SqlParameter("@c", rivalCom));

            zp_CompanyResume check = new zp_CompanyResume { Cr_Stow = 0 };
            // ValidateCRID accepts a comma-separated list only when every ID belongs to the
            // employer, so a single foreign ID in the list makes it false.
            Assert.True(folder.ValidateCRID(employer.ToString(), mine, check));
            Assert.False(folder.ValidateCRID(employer.ToString(), theirs, check));
            Assert.False(folder.ValidateCRID(employer.ToString(), mine + "," + theirs, check));
            Assert.True(folder.Delete_CompanyResume(mine + "," + theirs, 0));
            Assert.Equal("0", Scalar("select count(*) from zp_CompanyResume"));
        }
    }
}
