/*
 * Integration tests that drive the supply-and-demand, product, category and trade-fair DAOs
 * against the test database and read the results back through each DAO's own select methods. The
 * constructor creates one user and one company, and every notice, product, category and fair a
 * test makes is attached to that pair; the Notice helper builds notices for it. Each test inserts
 * rows, checks what the selects return, then edits and deletes and checks again, so the assertions
 * depend on the order of these calls. The batch-delete test also checks that deleting items
 * removes the bookmark rows that point at them.
 */
using System.Data;
using System.Data.SqlClient;
using Xunit;
using zp_Dao;
using zp_Model;

namespace zp_Tests
{
    /// <summary>
    /// Supply and demand notices (gq_SupplyDemandDao), products and categories
    /// (gq_IssueProductDao, gq_CatenaDao) and trade fairs (gq_ShowDao).
    /// </summary>
    public class SupplyDemandTests : DbTest
    {
        /// <summary>
        /// Owner user and company ids for every row a test creates; xUnit builds a new instance for
        /// each test, so each test gets its own pair.
        /// </summary>
        private readonly int user;
        private readonly int com;

        public SupplyDemandTests()
        {
            Lookups();
            // NewUser has to run before NewCompany, which takes the new user's id as the company
            // owner.
            user = NewUser("employer", 1);
            com = NewCompany(user, "甲公司");
        }

        /// <summary>
        /// Builds a notice owned by the test's user and company; st becomes St_ID, which the list
        /// query filters on, and Sort_ID 2 is the sort whose name the detail query is expected to
        /// return.
        /// </summary>
        private gq_SupplyDemand Notice(int st, string title)
        {
            return new gq_SupplyDemand { User_ID = user, Com_ID = com, St_ID = st, Sd_Title = title, T_ID = 2, Sort_ID = 2, Sd_Content = "内容", Sd_Count = "100", Sd_Price = "9.5" };
        }

        [Fact]
        public void NoticesPostEditViewAndList()
        {
            gq_SupplyDemandDao dao = new gq_SupplyDemandDao();
            Assert.True(dao.Insert_SupplyDemand(Notice(1, "供应机床")));
            Assert.True(dao.Insert_SupplyDemand(Notice(2, "求购车床")));
            Assert.True(dao.Insert_SupplyDemand(Notice(2, "求购铣床")));

            // Select_SupplyDemand filters by user and St_ID, so one notice with St_ID 1 and two
            // with St_ID 2 give 1 row here and 2 rows below.
            DataTable supply = dao.Select_SupplyDemand(user.ToString(), "1").Tables["gq_SupplyDemand"];
            Assert.Equal(1, supply.Rows.Count);
            Assert.Equal("供应机床", supply.Rows[0]["sd_Title"].ToString());
            Assert.Equal("100", supply.Rows[0]["sd_Count"].ToString());
            Assert.Equal("内容", supply.Rows[0]["sd_Content"].ToString());
            Assert.Equal(2, Rows(dao.Select_SupplyDemand(user.ToString(), "2")));
            // Select_SupplyDemandByCID ignores St_ID and returns all three notices of the company;
            // Assert.Single checks that the title occurs exactly once.
            DataTable ofCompany = dao.Select_SupplyDemandByCID(com.ToString()).Tables["gq_SupplyDemand"];
            Assert.Equal(3, ofCompany.Rows.Count);
            Assert.Single(ofCompany.Select("sd_Title = '求购车床'"));

            // Notice builds a fresh object, and giving it the sd_ID read back from the list is
            // what makes Update_SupplyDemand target the stored supply notice.
            gq_SupplyDemand edited = Notice(1, "供应磨床");
            edited.Sd_ID = int.Parse(supply.Rows[0]["sd_ID"].ToString());
            edited.Sd_Count = "200";
            Assert.True(dao.Update_SupplyDemand(edited));
            DataRow row = dao.Select_SupplyDemandByID(edited.Sd_ID.ToString()).Tables["gq_SupplyDemand"].Rows[0];
            Assert.Equal("200", row["sd_Count"].ToString());
            Assert.Equal("供应磨床", row["sd_Title"].ToString());
            // The detail query is expected to join in the sort name for Sort_ID 2.
            Assert.Equal("机床", row["sort_Name"].ToString());

            // Selecting the same id after the delete gives zero rows, so the delete matched by
            // sd_ID.
            Assert.True(dao.Delete_SupplyDemandByID(edited.Sd_ID.ToString()));
            Assert.Equal(0, Rows(dao.Select_SupplyDemandByID(edited.Sd_ID.ToString())));
        }

        [Fact]
        public void DeletingNoticesProductsAndFairsInABatchTakesTheirBookmarks()
        {
            gq_SupplyDemandDao notices = new gq_SupplyDemandDao();
            gq_IssueProductDao products = new gq_IssueProductDao();
            gq_ShowDao fairs = new gq_ShowDao();
            // Two notices, two products and two fairs for the test user; the later assertions rely
            // on these receiving ids 1 and 2 in each table.
            for (int i = 0; i < 2; i++)
            {
                notices.Insert_SupplyDemand(Notice(1, "供应" + i));
                products.Insert_IssueProduct(new gq_IssueProduct { User_ID = user, Com_ID = com, Ip_Title = "产品" + i });
                fairs.Insert_Show(new gq_Show { User_ID = user, Com_ID = com, S_Name = "展会" + i });
            }
            // The second user's notice becomes sd_ID 3 and is not in the delete list, so it must
            // survive.
            int kept = NewUser("kept", 1);
            notices.Insert_SupplyDemand(new gq_SupplyDemand { User_ID = kept });
            // The second user bookmarks ids 1 to 3 in each bookmark table; only the bookmarks of
            // the deleted ids 1 and 2 should go, even though they belong to another user.
            for (int id = 1; id <= 3; id++)
            {
                Insert("gq_StowSupply", "user_ID,sd_ID", kept, id);
                Insert("gq_StowProduct", "user_ID,ip_ID", kept, id);
                Insert("gq_StowShow", "user_ID,s_ID", kept, id);
            }

            // The space in "1, 2" checks that the ids are trimmed before use.
            Assert.True(notices.Delete_SupplyDemand("1, 2"));
            // A list holding only a comma matches no product, so nothing is deleted and the call
            // returns false.
            Assert.False(products.Delete_IssueProduct(","));
            Assert.True(products.Delete_IssueProduct("1,2"));
            Assert.True(fairs.Delete_Show("1,2"));
            // None of the test user's rows may remain in any item or bookmark table.
            foreach (string table in new string[] { "gq_SupplyDemand", "gq_IssueProduct", "gq_Show", "gq_StowSupply", "gq_StowProduct", "gq_StowShow" })
            {
                Assert.Equal("0", Scalar("select count(*) from " + table + " where user_ID=@u", new SqlParameter("@u", user)));
            }
            // Only id 3 survives in each table: the second user's notice and the bookmarks
            // pointing at id 3.
            Assert.Equal("3", Scalar("select sd_ID from gq_SupplyDemand"));
            Assert.Equal("3", Scalar("select sd_ID from gq_StowSupply"));
            Assert.Equal("3", Scalar("select ip_ID from gq_StowProduct"));
            Assert.Equal("3", Scalar("select s_ID from gq_StowShow"));
        }

        [Fact]
        public void ProductsAndCategories()
        {
            gq_CatenaDao categories = new gq_CatenaDao();
            gq_Catena cat = new gq_Catena { User_ID = user, Com_ID = com, C_Name = "机床类" };
            Assert.False(categories.IsExistName(cat));
            Assert.True(categories.Insert_Catena(cat));
            Assert.True(categories.IsExistName(cat));
            // The category id is read back from the list because Insert_Catena returns only a
            // bool.
            cat.C_ID = int.Parse(categories.Select_Catena(user.ToString()).Tables["gq_Catena"].Rows[0]["c_id"].ToString());

            gq_IssueProductDao dao = new gq_IssueProductDao();
            gq_IssueProduct product = new gq_IssueProduct { User_ID = user, Com_ID = com, Ip_Title = "数控机床", T_ID = 2, Sort_ID = 2, C_ID = cat.C_ID, Ip_Price = "1000" };
            Assert.True(dao.Insert_IssueProduct(product));
            product.Ip_Title = "普通车床";
            Assert.True(dao.Insert_IssueProduct(product));
            // On gq_IssueProductDao, Select_SupplyDemand takes a user id and lists that user's
            // products; the same object was inserted twice with different titles, giving two rows.
            Assert.Equal(2, Rows(dao.Select_SupplyDemand(user.ToString())));
            Assert.Equal(2, Rows(dao.Select_IssueProductByCID(com.ToString())));
            // The fragment matches only the first title, and the result is expected to carry the
            // category name joined through C_ID.
            DataTable found = dao.Select_IssueProductByKey("数控").Tables["gq_IssueProduct"];
            Assert.Equal(1, found.Rows.Count);
            Assert.Equal("机床类", found.Rows[0]["c_Name"].ToString());

            product.Ip_ID = int.Parse(found.Rows[0]["ip_ID"].ToString());
            product.Ip_Title = "五轴机床";
            product.Ip_Price = "2000";
            Assert.True(dao.Update_IssueProduct(product));
            DataRow row = dao.Select_IssueProductByID(product.Ip_ID.ToString()).Tables["gq_IssueProduct"].Rows[0];
            Assert.Equal("五轴机床", row["ip_Title"].ToString());
            Assert.Equal("2000", row["ip_Price"].ToString());
            Assert.True(dao.Delete_IssueProductByID(product.Ip_ID.ToString()));
            // Deleting one of the two products leaves one.
            Assert.Equal(1, Rows(dao.Select_SupplyDemand(user.ToString())));

            // Update_Catena needs both C_ID and User_ID to match, so cat must keep the id read
            // back above.
            cat.C_Name = "车床类";
            Assert.True(categories.Update_Catena(cat));
            Assert.Equal("车床类", categories.Select_Catena(user.ToString()).Tables["gq_Catena"].Rows[0]["c_Name"].ToString());
            // Delete_Catena works by id alone, after which the user has no categories.
            Assert.True(categories.Delete_Catena(cat.C_ID.ToString()));
            Assert.Equal(0, Rows(categories.Select_Catena(user.ToString())));
        }

        [Fact]
        public void TradeFairs()
        {
            gq_ShowDao dao = new gq_ShowDao();
            // Province_ID and City_ID are expected to come back as the joined province_Name and
            // city_Name.
            gq_Show fair = new gq_Show { User_ID = user, Com_ID = com, S_Name = "机床展", Province_ID = 110000, City_ID = 110100, S_Address = "国展中心", S_Date = "2026-12-01" };
            Assert.True(dao.Insert_Show(fair));
            fair.S_Name = "汽车展";
            Assert.True(dao.Insert_Show(fair));
            DataTable mine = dao.Select_Show(user.ToString()).Tables["gq_Show"];
            Assert.Equal(2, mine.Rows.Count);
            Assert.Equal("国展中心", mine.Rows[0]["s_Address"].ToString());
            Assert.Equal("北京市", mine.Rows[0]["city_Name"].ToString());
            DataTable ofCompany = dao.Select_ShowByCID(com.ToString()).Tables["gq_Show"];
            Assert.Equal(2, ofCompany.Rows.Count);
            // Every fair in the user's list must occur exactly once in the company's list, matched
            // by s_ID.
            foreach (DataRow mineRow in mine.Rows)
            {
                Assert.Single(ofCompany.Select("s_ID = " + mineRow["s_ID"]));
            }

            // The first listed fair is edited; its province name must still resolve after the
            // update.
            fair.S_ID = int.Parse(mine.Rows[0]["s_ID"].ToString());
            fair.S_Name = "数控展";
            fair.S_Address = "会展中心";
            Assert.True(dao.Update_Show(fair));
            DataRow row = dao.Select_ShowByID(fair.S_ID.ToString()).Tables["gq_Show"].Rows[0];
            Assert.Equal("数控展", row["s_Name"].ToString());
            Assert.Equal("会展中心", row["s_Address"].ToString());
            Assert.Equal("北京", row["province_Name"].ToString());

            // Deleting by id leaves only the second fair.
            Assert.True(dao.Delete_ShowByID(fair.S_ID.ToString()));
            Assert.Equal(1, Rows(dao.Select_Show(user.ToString())));
        }
    }
}
