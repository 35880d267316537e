/*
 * Exercises the data-access classes behind a member's own pages. These cover reading a company,
 * personal details, resumes and postings, and listing and bulk-deleting applications, saved jobs,
 * cover letters and received resumes. The constructor builds a fresh seeker, an employer, a
 * company and two postings before each test. Records are added through the Biz classes, then read
 * and deleted through the zp_A...Dao classes. Each delete method takes a comma-separated ID
 * string, and the tests check that the listed rows are gone, along with dependent rows in other
 * tables, while unrelated rows remain.
 */
using System.Data;
using Xunit;
using zp_Biz;
using zp_Dao;
using zp_Model;

namespace zp_Tests
{
    /// <summary>
    /// A member's records (zp_ACompanyDao, zp_AUserBasicInfoDao, zp_AResumeDao,
    /// zp_AReleaseJobDao) and a member's activity (zp_AJobApplyDao, zp_AJobStowDao,
    /// zp_AJobLetterDao, zp_ACompanyResumeDao).
    /// </summary>
    public class MemberRecordsTests : DbTest
    {
        private readonly int seeker;
        private readonly int employer;
        private readonly int com;
        /// <summary>
        /// Two postings, so the comma-separated deletes below always remove more than one row.
        /// </summary>
        private readonly int[] rels = new int[2];

        public MemberRecordsTests()
        {
            Lookups();
            // The second argument of NewUser is 0 for job seekers and 1 for employers throughout
            // these tests.
            seeker = NewUser("seeker", 0);
            employer = NewUser("employer", 1);
            com = NewCompany(employer, "甲公司");
            rels[0] = NewPosting(employer, com, "一");
            rels[1] = NewPosting(employer, com, "二");
        }

        [Fact]
        public void CompanyDetailsResumesAndPostings()
        {
            Assert.Equal("甲公司", new zp_ACompanyDao().GetCompany(new zp_Company { User_ID = employer }).Com_Name);
            int res = NewResume(seeker, "一");
            int res2 = NewResume(seeker, "二");
            // This resume belongs to another user and must survive the delete of the seeker's two
            // resumes.
            int kept = NewResume(NewUser("keep", 0), "留");
            Assert.Equal("张" + seeker, new zp_AUserBasicInfoDao().Select_UserBasicInfo(seeker.ToString()).Ub_Name);

            zp_AResumeDao resumes = new zp_AResumeDao();
            Assert.Equal(2, Rows(resumes.GetResumeByUser(seeker.ToString())));
            // An education row and a folder row both point at res. The counts after the delete
            // show that Delete_Resume also removes rows in these tables that refer to the deleted
            // resumes.
            new zp_EducationBiz().Insert_Education(new zp_Education { User_ID = seeker, Res_ID = res });
            new zp_CompanyResumeBiz().Insert_CompanyResume(new zp_CompanyResume { User_ID = employer, Com_ID = com, Rel_ID = rels[0], Res_ID = res });
            Assert.True(resumes.Delete_Resume(res + "," + res2));
            Assert.Equal(0, Rows(resumes.GetResumeByUser(seeker.ToString())));
            Assert.Equal("0", Scalar("select count(*) from zp_Education"));
            Assert.Equal("0", Scalar("select count(*) from zp_CompanyResume"));
            // Only the other user's resume is left, so the delete touched only the listed IDs.
            Assert.Equal(kept.ToString(), Scalar("select res_ID from zp_Resume"));

            zp_AReleaseJobDao postings = new zp_AReleaseJobDao();
            Assert.Equal(2, Rows(postings.GetReleaseJob(employer.ToString())));
            // Both posting IDs are joined with a comma, and one call clears the employer's
            // listing.
            Assert.True(postings.Delete_ReleaseJob(rels[0] + "," + rels[1]));
            Assert.Equal(0, Rows(postings.GetReleaseJob(employer.ToString())));
        }

        [Fact]
        public void ApplicationsAndSavedJobs()
        {
            foreach (int rel in rels)
            {
                // Each posting gets one application and one saved-job row from the seeker, giving
                // two of each.
                new zp_JobApplyBiz().Insert_JobApply(new zp_JobApply { User_ID = seeker, Cuser_ID = employer, Rel_ID = rel });
                new zp_JobStowBiz().Insert_JobStow(new zp_JobStow { User_ID = seeker, Cuser_ID = employer, Rel_ID = rel });
            }
            zp_AJobApplyDao applies = new zp_AJobApplyDao();
            DataTable applied = applies.GetJobApply(seeker.ToString()).Tables["zp_JobApply"];
            Assert.Equal(2, applied.Rows.Count);
            // The application listing joins in the company name of the applied posting.
            Assert.Equal("甲公司", applied.Rows[0]["com_Name"].ToString());
            // The row IDs are read from the listing and joined as "id,id", so one delete removes
            // both applications.
            Assert.True(applies.Delete_JobApply(applied.Rows[0]["ja_ID"] + "," + applied.Rows[1]["ja_ID"]));
            Assert.Equal(0, Rows(applies.GetJobApply(seeker.ToString())));

            zp_AJobStowDao stows = new zp_AJobStowDao();
            DataTable saved = stows.GetJobStow(seeker.ToString()).Tables["zp_JobStow"];
            Assert.Equal(2, saved.Rows.Count);
            Assert.True(stows.Delete_JobStow(saved.Rows[0]["js_ID"] + "," + saved.Rows[1]["js_ID"]));
            Assert.Equal(0, Rows(stows.GetJobStow(seeker.ToString())));
        }

        [Fact]
        public void CoverLettersAndResumeFolder()
        {
            zp_JobLetterBiz letters = new zp_JobLetterBiz();
            letters.Insert_JobLetter(new zp_JobLetter { User_ID = seeker, Jl_Title = "一", Jl_Content = "内容" });
            letters.Insert_JobLetter(new zp_JobLetter { User_ID = seeker, Jl_Title = "二", Jl_Content = "内容" });
            zp_AJobLetterDao aletters = new zp_AJobLetterDao();
            DataTable list = aletters.GetJobLetter(seeker.ToString()).Tables["zp_JobLetter"];
            Assert.Equal(2, list.Rows.Count);
            string jl = list.Rows[0]["jl_ID"].ToString();
            Assert.Equal("一", aletters.GetJobLetterByID(jl).Jl_Title);

            int res = NewResume(seeker, "简历");
            zp_CompanyResumeBiz folder = new zp_CompanyResumeBiz();
            // Cr_Stow 0 marks a received resume and 1 a kept one. Only the received row carries
            // the cover letter, and each of the two listings below returns only its own kind.
            folder.Insert_CompanyResume(new zp_CompanyResume { User_ID = employer, Com_ID = com, Rel_ID = rels[0], Puser_ID = seeker, Res_ID = res, Cr_Stow = 0, Jl_ID = int.Parse(jl) });
            folder.Insert_CompanyResume(new zp_CompanyResume { User_ID = employer, Com_ID = com, Rel_ID = rels[1], Puser_ID = seeker, Res_ID = res, Cr_Stow = 1 });
            zp_ACompanyResumeDao afolder = new zp_ACompanyResumeDao();
            DataTable received = afolder.GetCompanyResume(employer.ToString()).Tables["zp_CompanyResume"];
            Assert.Equal(1, received.Rows.Count);
            // The received listing joins in the title of the cover letter through Jl_ID.
            Assert.Equal("一", received.Rows[0]["jl_Title"].ToString());
            DataTable kept = afolder.GetCompanyResumeStow(employer.ToString()).Tables["zp_CompanyResume"];
            Assert.Equal(1, kept.Rows.Count);
            // A single delete takes one ID from each listing, so received and kept rows are
            // removed by the same call.
            Assert.True(afolder.Delete_CompanyResume(received.Rows[0]["cr_ID"] + "," + kept.Rows[0]["cr_ID"]));
            Assert.Equal("0", Scalar("select count(*) from zp_CompanyResume"));

            // The letter IDs are taken from the list read earlier in this test.
            Assert.True(aletters.Delete_JobLetter(list.Rows[0]["jl_ID"] + "," + list.Rows[1]["jl_ID"]));
            Assert.Equal(0, Rows(aletters.GetJobLetter(seeker.ToString())));
        }
    }
}
