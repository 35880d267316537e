/*
 * Covers the four kinds of bookmark: companies, products, fairs and supply-or-demand notices. A
 * reader company bookmarks items of an owner company, and each test follows the page's steps: the
 * IsExist check, insert, listing with the joined item name, update by the bookmark's ID and
 * delete. Each bookmark is created with the date Old, so AssertRefreshed can show that Update
 * moved the date on. Supply and demand bookmarks share one table but are listed by two separate
 * methods.
 */
using System.Data;
using System.Data.SqlClient;
using Xunit;
using zp_Dao;
using zp_Model;

namespace zp_Tests
{
    /// <summary>
    /// Bookmarks (gq_StowCompanyDao, gq_StowProductDao, gq_StowShowDao, gq_StowSupplyDao):
    /// a page bookmarks when IsExist* says no, and refreshes the date by the bookmark's ID
    /// when it says yes.
    /// </summary>
    public class BookmarkTests : DbTest
    {
        /// <summary>
        /// The date every bookmark is created with, so that a date refreshed by Update can be told
        /// apart from it.
        /// </summary>
        private const string Old = "2000-01-01";
        private readonly int user;
        private readonly int com;
        private readonly int owner;
        private readonly int ownerCom;

        public BookmarkTests()
        {
            Lookups();
            // Both users are employers (type 1) with companies, because a bookmark names the
            // reader's company as well as the owner's.
            user = NewUser("reader", 1);
            com = NewCompany(user, "甲公司");
            owner = NewUser("owner", 1);
            ownerCom = NewCompany(owner, "乙公司");
        }

        /// <summary>
        /// Expects exactly one row whose date is no longer Old. The model passed to Update still
        /// carries Old, so Update_* writes its own date.
        /// </summary>
        private static void AssertRefreshed(string table, string dateColumn)
        {
            Assert.Equal("1", Scalar("select count(*) from " + table));
            Assert.NotEqual(Old, Scalar("select " + dateColumn + " from " + table));
        }

        [Fact]
        public void CompaniesAndProducts()
        {
            gq_StowCompanyDao companies = new gq_StowCompanyDao();
            gq_StowCompany sc = new gq_StowCompany { User_ID = user, Com_ID = com, User_SID = owner, Com_SID = ownerCom, Sc_Date = Old };
            // IsExist is false before the insert and true after it, which is the check a page
            // makes to choose between insert and update.
            Assert.False(companies.IsExistStowCompany(sc));
            Assert.True(companies.Insert_StowCompany(sc));
            Assert.True(companies.IsExistStowCompany(sc));
            DataTable list = companies.Select_StowCompany(user.ToString()).Tables["gq_StowCompany"];
            // The list joins the bookmarked company, so com_Name is the owner's company and not
            // the reader's.
            Assert.Equal("乙公司", list.Rows[0]["com_Name"].ToString());
            // The update works by bookmark ID, so it is read back from the list.
            sc.Sc_ID = int.Parse(list.Rows[0]["sc_ID"].ToString());
            Assert.True(companies.Update_StowCompany(sc));
            AssertRefreshed("gq_StowCompany", "sc_Date");
            Assert.True(companies.Delete_StowCompany(sc.Sc_ID.ToString()));
            Assert.Equal(0, Rows(companies.Select_StowCompany(user.ToString())));

            new gq_IssueProductDao().Insert_IssueProduct(new gq_IssueProduct { User_ID = owner, Com_ID = ownerCom, Ip_Title = "机床" });
            gq_StowProductDao products = new gq_StowProductDao();
            // Ip_ID 1 relies on the product inserted above being the first row in gq_IssueProduct.
            gq_StowProduct sp = new gq_StowProduct { User_ID = user, Com_ID = com, User_SID = owner, Com_SID = ownerCom, Ip_ID = 1, Sp_Date = Old };
            Assert.False(products.IsExistStowProduct(sp));
            Assert.True(products.Insert_StowProduct(sp));
            Assert.True(products.IsExistStowProduct(sp));
            DataTable plist = products.Select_StowProduct(user.ToString()).Tables["gq_StowProduct"];
            Assert.Equal("机床", plist.Rows[0]["ip_Title"].ToString());
            sp.Sp_ID = int.Parse(plist.Rows[0]["sp_ID"].ToString());
            Assert.True(products.Update_StowProduct(sp));
            AssertRefreshed("gq_StowProduct", "sp_Date");
            Assert.True(products.Delete_StowProduct(sp.Sp_ID.ToString()));
            Assert.Equal(0, Rows(products.Select_StowProduct(user.ToString())));
        }

        [Fact]
        public void FairsAndNoticesWithSupplyAndDemandApart()
        {
            new gq_ShowDao().Insert_Show(new gq_Show { User_ID = owner, Com_ID = ownerCom, S_Name = "机床展" });
            gq_StowShowDao fairs = new gq_StowShowDao();
            // S_ID 1 likewise relies on the fair just inserted being the first in gq_Show.
            gq_StowShow ss = new gq_StowShow { User_ID = user, Com_ID = com, User_SID = owner, Com_SID = ownerCom, S_ID = 1, Ss_Date = Old };
            Assert.False(fairs.IsExistStowShow(ss));
            Assert.True(fairs.Insert_StowShow(ss));
            Assert.True(fairs.IsExistStowShow(ss));
            DataTable flist = fairs.Select_StowShow(user.ToString()).Tables["gq_StowShow"];
            Assert.Equal("机床展", flist.Rows[0]["s_Name"].ToString());
            ss.Ss_ID = int.Parse(flist.Rows[0]["ss_ID"].ToString());
            Assert.True(fairs.Update_StowShow(ss));
            AssertRefreshed("gq_StowShow", "ss_Date");
            Assert.True(fairs.Delete_StowShow(ss.Ss_ID.ToString()));

            gq_SupplyDemandDao notices = new gq_SupplyDemandDao();
            // St_ID 1 marks a supply notice and 2 a demand notice, and they become Sd_ID 1 and 2.
            notices.Insert_SupplyDemand(new gq_SupplyDemand { User_ID = owner, Com_ID = ownerCom, St_ID = 1, Sd_Title = "供应" });
            notices.Insert_SupplyDemand(new gq_SupplyDemand { User_ID = owner, Com_ID = ownerCom, St_ID = 2, Sd_Title = "求购" });
            gq_StowSupplyDao stows = new gq_StowSupplyDao();
            gq_StowSupply supply = new gq_StowSupply { User_ID = user, Com_ID = com, User_SID = owner, Com_SID = ownerCom, Sd_ID = 1, Ss_Date = Old };
            Assert.False(stows.IsExistStowSupply(supply));
            Assert.True(stows.Insert_StowSupply(supply));
            Assert.True(stows.IsExistStowSupply(supply));
            Assert.True(stows.Insert_StowSupply(new gq_StowSupply { User_ID = user, Com_ID = com, User_SID = owner, Com_SID = ownerCom, Sd_ID = 2, Ss_Date = Old }));

            // Select_StowSupply1 lists only supply bookmarks and Select_StowSupply2 only demand
            // ones, though both read gq_StowSupply.
            DataTable supplies = stows.Select_StowSupply1(user.ToString()).Tables["gq_StowSupply"];
            DataTable demands = stows.Select_StowSupply2(user.ToString()).Tables["gq_StowSupply"];
            Assert.Equal(1, supplies.Rows.Count);
            Assert.Equal("供应", supplies.Rows[0]["sd_Title"].ToString());
            Assert.Equal(1, demands.Rows.Count);
            Assert.Equal("求购", demands.Rows[0]["sd_Title"].ToString());

            supply.Ss_ID = int.Parse(supplies.Rows[0]["ss_ID"].ToString());
            // The demand bookmark is removed so that AssertRefreshed's one-row count holds.
            Exec("delete from gq_StowSupply where ss_ID<>@id", new SqlParameter("@id", supply.Ss_ID));
            Assert.True(stows.Update_StowSupply(supply));
            AssertRefreshed("gq_StowSupply", "ss_Date");
            Assert.True(stows.Delete_StowSupply(supply.Ss_ID.ToString()));
            Assert.Equal(0, Rows(stows.Select_StowSupply1(user.ToString())));
        }
    }
}
