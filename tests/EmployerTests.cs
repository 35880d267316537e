/*
 * Covers an employer's side: the company profile, recommended companies and job postings. The
 * constructor seeds lookups and one employer of type 1. The tests check reads through joined
 * lookup names and that updates and deletes only touch the caller's own rows. The last test shows
 * that deleting postings also removes the resumes received for them.
 */
using System.Data;
using System.Data.SqlClient;
using Xunit;
using zp_Biz;
using zp_Model;

namespace zp_Tests
{
    /// <summary>
    /// Company profile (zp_CompanyBiz) and job postings (zp_ReleaseJobBiz).
    /// </summary>
    public class EmployerTests : DbTest
    {
        private readonly int employer;

        public EmployerTests()
        {
            Lookups();
            employer = NewUser("employer", 1);
        }

        [Fact]
        public void CompanyProfile()
        {
            zp_CompanyBiz biz = new zp_CompanyBiz();
            int com = NewCompany(employer, "甲公司");
            // NewCompany returns the new company's ID, never 0 here.
            Assert.NotEqual(0, com);
            Assert.Equal("甲公司", biz.GetCompany(new zp_Company { User_ID = employer }).Com_Name);
            Assert.Equal(employer, biz.GetCompanyByComID(com.ToString()).User_ID);
            DataSet ds = biz.GetCompanyDS(com.ToString());
            Assert.Equal(1, Rows(ds));
            // City and size are stored as IDs, and GetCompanyDS joins in their names from the
            // lookup tables.
            Assert.Equal("北京市", ds.Tables["zp_Company"].Rows[0]["city_Name"].ToString());
            Assert.Equal("50人", ds.Tables["zp_Company"].Rows[0]["size_Name"].ToString());

            // Read, change and write back: the update is keyed on the loaded company and is
            // checked by reading it again by com_ID.
            zp_Company company = biz.GetCompanyByUserID(employer.ToString());
            company.Com_Name = "乙公司";
            company.Com_Phone = "010-1234";
            Assert.True(biz.Update_Company(company));
            Assert.Equal("010-1234", biz.GetCompanyByComID(com.ToString()).Com_Phone);
            // Update_ComDate takes the int ID, unlike most calls here, which take strings.
            Assert.True(biz.Update_ComDate(com));
            Assert.NotEqual("", Scalar("select com_Date from zp_Company"));
        }

        [Fact]
        public void IsExistComIDAndRecommendedCompanies()
        {
            zp_CompanyBiz biz = new zp_CompanyBiz();
            int first = NewCompany(employer, "甲公司");
            int second = NewCompany(NewUser("employer2", 1), "乙公司");
            Assert.True(biz.IsExistComID(first.ToString()));
            Assert.False(biz.IsExistComID("999"));

            // GetTJ lists only recommended companies, so it starts empty.
            Assert.Equal(0, Rows(biz.GetTJ()));
            Assert.True(biz.RelTJ(second.ToString()));
            // second's recommendation date is set back to 2000, so first, recommended afterwards,
            // must come first. GetTJ sorts newest first.
            Exec("update zp_Company set com_TJDate=@old where com_ID=@id", new SqlParameter("@old", "2000-01-01 00:00:00"), new SqlParameter("@id", second));
            Assert.True(biz.RelTJ(first.ToString()));
            DataSet tj = biz.GetTJ();
            Assert.Equal(2, Rows(tj));
            Assert.Equal("甲公司", tj.Tables["zp_Company"].Rows[0]["com_Name"].ToString());
            // Recommending a company that does not exist returns false.
            Assert.False(biz.RelTJ("999"));
        }

        [Fact]
        public void PostingsCreateReadUpdateDelete()
        {
            zp_ReleaseJobBiz biz = new zp_ReleaseJobBiz();
            int com = NewCompany(employer, "甲公司");
            int rel = NewPosting(employer, com, "Java工程师");
            NewPosting(employer, com, "测试工程师");
            Assert.Equal(2, Rows(biz.GetReleaseJob(employer.ToString())));

            zp_ReleaseJob job = biz.GetOneReleaseJob(new zp_ReleaseJob { User_ID = employer, Rel_ID = rel });
            Assert.Equal("Java工程师", job.Rel_Name);
            // A User_ID that does not own the posting gets an empty zp_ReleaseJob, with Rel_ID 0,
            // and not null.
            Assert.Equal(0, biz.GetOneReleaseJob(new zp_ReleaseJob { User_ID = 999, Rel_ID = rel }).Rel_ID);
            job.Rel_Name = "高级Java工程师";
            job.Job_ID = 2;
            Assert.True(biz.Update_ReleaseJob(job));
            Assert.Equal("高级Java工程师", biz.GetOneReleaseJob(job).Rel_Name);
            job.User_ID = 999;
            // The same posting under a user who does not own it is not updated.
            Assert.False(biz.Update_ReleaseJob(job));

            Assert.True(biz.Delete_ReleaseJob(new zp_ReleaseJob { User_ID = employer }, rel.ToString()));
            Assert.Equal(1, Rows(biz.GetReleaseJob(employer.ToString())));
        }

        [Fact]
        public void DeletingPostingsTakesTheResumesReceivedForThem()
        {
            int com = NewCompany(employer, "甲公司");
            int[] rels = { NewPosting(employer, com, "一"), NewPosting(employer, com, "二"), NewPosting(employer, com, "三") };
            int other = NewUser("other", 1);
            int otherRel = NewPosting(other, NewCompany(other, "乙公司"), "四");
            foreach (int rel in new int[] { rels[0], rels[1], rels[2], otherRel })
            {
                // Every row belongs to employer, including one for other's posting, so the deletes
                // below are limited by posting owner and not by the owner of the resume row.
                Insert("zp_CompanyResume", "user_ID,com_ID,rel_ID,cr_Stow", employer, com, rel, 0);
            }

            // otherRel is in the list but belongs to other, so other keeps its posting and
            // employer keeps only rels[2].
            Assert.True(new zp_ReleaseJobBiz().Delete_ReleaseJob(new zp_ReleaseJob { User_ID = employer }, rels[0] + "," + rels[1] + "," + otherRel));
            Assert.Equal(1, Rows(new zp_ReleaseJobBiz().GetReleaseJob(employer.ToString())));
            Assert.Equal(1, Rows(new zp_ReleaseJobBiz().GetReleaseJob(other.ToString())));
            // The two rows left are those for rels[2] and otherRel. The rows for deleted postings
            // went with them.
            Assert.Equal("2", Scalar("select count(*) from zp_CompanyResume"));
            Assert.Equal("0", Scalar("select count(*) from zp_CompanyResume where rel_ID in (@a,@b)", new SqlParameter("@a", rels[0]), new SqlParameter("@b", rels[1])));
        }
    }
}
