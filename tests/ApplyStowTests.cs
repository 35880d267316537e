/*
 * Covers applying for postings and saving them. xUnit builds a new instance for every test, so
 * each test gets its own seeker, employer, company and three postings from the constructor. The
 * tests check that listing joins in the company name and that deletes are limited to the owner's
 * rows. They also check that a repeat application or save updates the existing row instead of
 * adding another.
 */
using System.Data;
using System.Data.SqlClient;
using Xunit;
using zp_Biz;
using zp_Model;

namespace zp_Tests
{
    /// <summary>
    /// Applying for jobs (zp_JobApplyBiz) and saved jobs (zp_JobStowBiz).
    /// </summary>
    public class ApplyStowTests : DbTest
    {
        /// <summary>
        /// IDs returned by the DbTest helpers and shared by every test in this class.
        /// </summary>
        private readonly int seeker;
        private readonly int employer;
        /// <summary>
        /// Three postings, so that the delete tests can remove one ID alone and then two together.
        /// </summary>
        private readonly int[] postings = new int[3];

        public ApplyStowTests()
        {
            Lookups();
            seeker = NewUser("seeker", 0);
            employer = NewUser("employer", 1);
            // The company name is asserted later as the com_Name of listed applications.
            int com = NewCompany(employer, "甲公司");
            for (int i = 0; i < postings.Length; i++)
            {
                postings[i] = NewPosting(employer, com, "职位" + i);
            }
        }

        [Fact]
        public void ApplyListAndDelete()
        {
            zp_JobApplyBiz biz = new zp_JobApplyBiz();
            foreach (int rel in postings)
            {
                Assert.True(biz.Insert_JobApply(new zp_JobApply { User_ID = seeker, Cuser_ID = employer, Rel_ID = rel }));
            }
            // The seeker's ID is passed as a string, as in every list call made through these
            // business classes.
            DataSet list = biz.GetJobApply(seeker.ToString());
            Assert.Equal(3, Rows(list));
            // com_Name is not a zp_JobApply field, so the list must join the company of each
            // posting.
            Assert.Equal("甲公司", list.Tables["zp_JobApply"].Rows[0]["com_Name"].ToString());

            string[] ids = new string[3];
            for (int i = 0; i < 3; i++)
            {
                ids[i] = list.Tables["zp_JobApply"].Rows[i]["ja_ID"].ToString();
            }
            // The employer's ID as owner deletes nothing and returns false, so Delete_JobApply
            // only deletes rows whose user_ID matches.
            Assert.False(biz.Delete_JobApply(new zp_JobApply { User_ID = employer }, ids[0]));
            Assert.True(biz.Delete_JobApply(new zp_JobApply { User_ID = seeker }, ids[0]));
            // A list written with a space after the comma, "a, b", is accepted as well.
            Assert.True(biz.Delete_JobApply(new zp_JobApply { User_ID = seeker }, ids[1] + ", " + ids[2]));
            Assert.Equal(0, Rows(biz.GetJobApply(seeker.ToString())));
        }

        [Fact]
        public void RepeatApplicationWithinADayChangesNothingAndAnOlderOneIsRefreshed()
        {
            zp_JobApplyBiz biz = new zp_JobApplyBiz();
            Assert.True(biz.Insert_JobApply(new zp_JobApply { User_ID = seeker, Cuser_ID = employer, Rel_ID = postings[0] }));
            // A second application for the same posting on the same day still returns true, but
            // the count stays at one.
            Assert.True(biz.Insert_JobApply(new zp_JobApply { User_ID = seeker, Cuser_ID = employer, Rel_ID = postings[0] }));
            Assert.Equal("1", Scalar("select count(*) from zp_JobApply"));

            // Moving the stored time back to 2000 makes the application older than a day, so the
            // next insert takes the refresh path.
            Exec("update zp_JobApply set ja_ApplyTime=@old", new SqlParameter("@old", "2000-01-01"));
            Assert.True(biz.Insert_JobApply(new zp_JobApply { User_ID = seeker, Cuser_ID = employer, Rel_ID = postings[0], Ja_ApplyTime = Today }));
            Assert.Equal("1", Scalar("select count(*) from zp_JobApply"));
            // The refresh rewrites the existing row's time to the value given, Today, and adds no
            // row.
            Assert.Equal(Today, Scalar("select ja_ApplyTime from zp_JobApply"));
        }

        [Fact]
        public void SaveTwiceKeepsOneRowWithTheNewDate()
        {
            zp_JobStowBiz biz = new zp_JobStowBiz();
            Assert.True(biz.Insert_JobStow(new zp_JobStow { User_ID = seeker, Cuser_ID = employer, Rel_ID = postings[0] }));
            // Without this backdate the refreshed date could not be told apart from the first one.
            Exec("update zp_JobStow set js_StowTime=@old", new SqlParameter("@old", "2000-01-01"));
            Assert.True(biz.Insert_JobStow(new zp_JobStow { User_ID = seeker, Cuser_ID = employer, Rel_ID = postings[0] }));
            DataSet list = biz.GetJobStow(seeker.ToString());
            Assert.Equal(1, Rows(list));
            // No js_StowTime was set on the model, yet the row shows Today, so Insert_JobStow
            // writes the current date itself.
            Assert.Equal(Today, list.Tables["zp_JobStow"].Rows[0]["js_StowTime"].ToString());
        }

        [Fact]
        public void SavedJobsListAndDelete()
        {
            zp_JobStowBiz biz = new zp_JobStowBiz();
            foreach (int rel in postings)
            {
                biz.Insert_JobStow(new zp_JobStow { User_ID = seeker, Cuser_ID = employer, Rel_ID = rel });
            }
            DataTable list = biz.GetJobStow(seeker.ToString()).Tables["zp_JobStow"];
            Assert.Equal(3, list.Rows.Count);
            // As with applications, another user's ID deletes nothing.
            Assert.False(biz.Delete_JobStow(new zp_JobStow { User_ID = employer }, list.Rows[0]["js_ID"].ToString()));
            Assert.True(biz.Delete_JobStow(new zp_JobStow { User_ID = seeker }, list.Rows[0]["js_ID"].ToString()));
            // This list has no space after the comma, unlike the one in ApplyListAndDelete.
            Assert.True(biz.Delete_JobStow(new zp_JobStow { User_ID = seeker }, list.Rows[1]["js_ID"] + "," + list.Rows[2]["js_ID"]));
            Assert.Equal(0, Rows(biz.GetJobStow(seeker.ToString())));
        }
    }
}
