/*
 * Covers job search through zp_ReleaseJobBiz on two postings of one company. The constructor adds
 * a sort 3 ("测试员") under job 2 and moves the tester posting into it with rel_Count 5, so searches
 * by sort and the hot-sort ranking can tell the postings apart. The tests cover top lists, lookups
 * by trade, job and sort, ID checks that return the lookup name, keyword search and AdvanceSearch.
 */
using System.Data;
using Xunit;
using zp_Biz;

namespace zp_Tests
{
    /// <summary>
    /// Finding jobs (zp_ReleaseJobBiz).
    /// </summary>
    public class FindJobTests : DbTest
    {
        private readonly zp_ReleaseJobBiz biz = new zp_ReleaseJobBiz();
        private readonly int com;
        private readonly int java;
        private readonly int tester;
        private readonly int employer;

        public FindJobTests()
        {
            Lookups();
            // Sort 3 hangs under job 2, which GetReleaseJobByJobID("2") below counts together with
            // the default sort.
            Insert("zp_JobSort", "sort_ID,sort_Name,job_ID", 3, "测试员", 2);
            employer = NewUser("employer", 1);
            com = NewCompany(employer, "甲公司");
            java = NewPosting(employer, com, "Java工程师");
            tester = NewPosting(employer, com, "测试工程师");
            // Only the tester posting is moved to sort 3 and given a count of 5, so the two
            // postings differ by sort and by count.
            Exec("update zp_ReleaseJob set sort_ID=3, rel_Count=5 where rel_ID=@id", new System.Data.SqlClient.SqlParameter("@id", tester));
        }

        [Fact]
        public void ListsOfPostingsAndCompanies()
        {
            Assert.Equal(2, Rows(biz.GetReleaseJobTop20()));
            Assert.Equal(2, Rows(biz.GetReleaseJobTop10()));
            Assert.Equal(2, Rows(biz.GetAllReleaseJob()));
            DataSet companies = biz.GetReleaseJobTop20Com();
            Assert.Equal(1, Rows(companies));
            // One company with two postings appears once in the company list.
            Assert.Equal("甲公司", companies.Tables[0].Rows[0]["com_Name"].ToString());
            Assert.Equal(2, Rows(biz.GetTop4RelNameByComID(com.ToString())));
            Assert.Equal(2, Rows(biz.GetRelNameByComID(com.ToString())));

            DataSet one = biz.GetOneRelJobByComIDRelID(com.ToString(), java.ToString());
            Assert.Equal(1, Rows(one));
            Assert.Equal("Java工程师", one.Tables[0].Rows[0]["rel_Name"].ToString());
            // lan_Name comes from the language table joined to the posting.
            Assert.Equal("英语", one.Tables[0].Rows[0]["lan_Name"].ToString());
            // A posting ID paired with a company that does not own it finds nothing.
            Assert.Equal(0, Rows(biz.GetOneRelJobByComIDRelID("999", java.ToString())));
        }

        [Fact]
        public void ByTradeJobAndSort()
        {
            Assert.Equal(2, Rows(biz.GetReleaseJobByTradeID("2")));
            // Both postings are in trade 2, so trade 3 finds none.
            Assert.Equal(0, Rows(biz.GetReleaseJobByTradeID("3")));
            Assert.Equal(2, Rows(biz.GetReleaseJobByJobID("2")));
            DataSet sort = biz.GetReleaseJobBySortID("3");
            Assert.Equal(1, Rows(sort));
            Assert.Equal(tester.ToString(), sort.Tables[0].Rows[0]["rel_ID"].ToString());

            Assert.Equal("计算机", biz.IsExistTradeID("2"));
            Assert.Equal("技术", biz.IsExistJobID("2"));
            Assert.Equal("测试员", biz.IsExistSortID("3"));
            // The IsExist methods return the lookup's name, and an empty string for an unknown ID.
            Assert.Equal("", biz.IsExistTradeID("99"));
            Assert.Equal("", biz.IsExistJobID("99"));
            Assert.Equal("", biz.IsExistSortID("99"));
        }

        [Fact]
        public void KeywordAndAdvancedSearch()
        {
            Assert.Equal(1, Rows(biz.SelectRelByCondition("Java")));
            // A keyword matching the company name finds both of its postings, not only postings
            // whose title matches.
            Assert.Equal(2, Rows(biz.SelectRelByCondition("甲公司")));
            Assert.Equal(0, Rows(biz.SelectRelByCondition("乙")));

            // The placeholder text still finds both postings, as if no keyword were given.
            Assert.Equal(2, Rows(biz.AdvanceSearch(1, 1, "请输入职位或企业名", 1, 1, 1, 0, 2)));
            Assert.Equal(1, Rows(biz.AdvanceSearch(3, 2, "测试", 2, 2, 2, 4, 2)));
            Assert.Equal(0, Rows(biz.AdvanceSearch(2, 1, "测试", 1, 1, 1, 0, 2)));
            Assert.Equal(0, Rows(biz.AdvanceSearch(1, 3, "", 1, 1, 1, 0, 2)));
            // Changing only the last argument from 2 to 3 leaves nothing to find.
            Assert.Equal(0, Rows(biz.AdvanceSearch(1, 1, "", 1, 1, 1, 0, 3)));
        }

        [Fact]
        public void HotSortsAndTrades()
        {
            NewPosting(employer, com, "C#工程师");
            DataSet sorts = biz.GetHotSort();
            Assert.Equal(2, Rows(sorts));
            // 测试员 ranks first although its sort has one posting against two in the other sort, so
            // the ranking is not by number of postings alone.
            Assert.Equal("测试员", sorts.Tables[0].Rows[0]["sort_Name"].ToString());
            DataSet trades = biz.GetHotTrade();
            Assert.Equal(1, Rows(trades));
            Assert.Equal("计算机", trades.Tables[0].Rows[0]["trade_Name"].ToString());
        }
    }
}
