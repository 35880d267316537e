/*
 * Checks that the lookup-list queries of BasicTableBiz and the region and name queries of
 * zp_BasicTableBiz return the rows set up by Lookups(). Each assertion reads a DataSet, either
 * counting its rows through Rows or reading a named column from the first row of a named table. A
 * change to a table name or column name in a query therefore fails here.
 */
using System;
using System.Data;
using Xunit;
using zp_Biz;

namespace zp_Tests
{
    /// <summary>
    /// Lookup lists (BasicTableBiz) and region and name lookups (zp_BasicTableBiz).
    /// </summary>
    public class LookupTests : DbTest
    {
        public LookupTests()
        {
            // xUnit builds a new instance for every test, so this setup runs before each test
            // method, not once for the class.
            Lookups();
        }

        [Fact]
        public void EveryLookupList()
        {
            BasicTableBiz biz = new BasicTableBiz();
            // Method-group conversions let one loop check every parameterless list query, and each
            // of them is expected to return exactly one row.
            Func<DataSet>[] lists =
            {
                biz.GetJob, biz.GetWishJob, biz.GetJobLevel, biz.GetWorkTime, biz.GetDaoGang, biz.GetJobNature,
                biz.GetProfessional, biz.GetQualification, biz.GetLanguage, biz.GetLanguageQualification,
                biz.GetCompanyPorperty, biz.GetCompanySize, biz.GetJobMoney, biz.GetJobExperience, biz.GetTradeList,
                biz.GetProvince, biz.GetEmailType, biz.GetGQJob
            };
            foreach (Func<DataSet> list in lists)
            {
                Assert.Equal(1, Rows(list()));
            }
            // Trade, hot-trade and GetProvince1 are expected to return two rows, unlike the
            // one-row lists above.
            Assert.Equal(2, Rows(biz.GetTrade()));
            Assert.Equal(2, Rows(biz.GetHotTrade()));
            Assert.Equal(2, Rows(biz.GetProvince1()));
            // These take a parent key and read child rows from the table named in Tables[...], so
            // a wrong table name gives a null reference rather than a failed count.
            Assert.Equal("北京市", biz.GetCity("110000").Tables["zp_City"].Rows[0]["city_Name"].ToString());
            Assert.Equal("程序员", biz.GetJobSort("2").Tables["zp_JobSort"].Rows[0]["sort_Name"].ToString());
            Assert.Equal("机床", biz.GetGQJobSort("2").Tables["gq_TradeSort"].Rows[0]["sort_Name"].ToString());
        }

        [Fact]
        public void EveryLookupByID()
        {
            BasicTableBiz biz = new BasicTableBiz();
            // Each by-ID query takes the key column name and the key value, both as strings.
            Assert.Equal("计算机", biz.GetTradeByTradeID("trade_ID", "2").Tables["zp_Trade"].Rows[0]["trade_Name"].ToString());
            Assert.Equal("程序员", biz.GetJobSortBySortID("sort_ID", "2").Tables["zp_JobSort"].Rows[0]["sort_Name"].ToString());
            Assert.Equal("初级", biz.GetJobLevelByJLID("jl_ID", "2").Tables["zp_JobLevel"].Rows[0]["jl_Name"].ToString());
            Assert.Equal("一年", biz.GeWorkTimeByID("wt_ID", "2").Tables["zp_WorkTime"].Rows[0]["wt_Name"].ToString());
            Assert.Equal("随时", biz.GetDaoGangByID("dg_ID", "2").Tables["zp_DaoGang"].Rows[0]["dg_DaoGang"].ToString());
            Assert.Equal("全职", biz.GetJobNatureByID("jn_ID", "2").Tables["zp_JobNature"].Rows[0]["jn_Name"].ToString());
            // An unknown key gives an empty DataSet, not null.
            Assert.Equal(0, Rows(biz.GetTradeByTradeID("trade_ID", "99")));
        }

        [Fact]
        public void RegionAndNameLookups()
        {
            zp_BasicTableBiz biz = new zp_BasicTableBiz();
            Assert.Equal(2, Rows(biz.GetList("province_Code,province_Name", "zp_Province")));
            // GetListForProvince filters cities by province code: 110000 matches one city and
            // 100000 matches none.
            Assert.Equal(1, Rows(biz.GetListForProvince("city_Code,city_Name", "zp_City", 110000)));
            Assert.Equal(0, Rows(biz.GetListForProvince("city_Code,city_Name", "zp_City", 100000)));
            // zp_BasicTableBiz.GetCity names its result table "City", while BasicTableBiz.GetCity
            // uses "zp_City".
            Assert.Equal("110100", biz.GetCity("110000").Tables["City"].Rows[0]["city_Code"].ToString());
            Assert.Equal("110000", biz.GetFatherID("110100"));
            // GetFatherID and GetQuaName return an empty string, not null, when nothing matches.
            Assert.Equal("", biz.GetFatherID("999"));
            Assert.Equal("北京市", biz.GetCityByCityCode(110100).Tables["zp_City"].Rows[0]["city_Name"].ToString());
            Assert.Equal("北京", biz.GetProvinceByProCode("110000"));
            Assert.Equal("本科", biz.GetQuaName(2));
            Assert.Equal("", biz.GetQuaName(9));
            Assert.Equal("010", biz.GetConName(2));
        }
    }
}
