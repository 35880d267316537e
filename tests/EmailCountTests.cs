/*
 * Covers newsletter delivery and view counters. In the first test, three users subscribe to sets
 * of mail types and one mail of type 2 is queued. The test finds which subscribers have not yet
 * received it, records sending and checks that those users drop out of the list. The second test
 * calls each counter method twice and reads the columns back.
 */
using System.Data;
using System.Data.SqlClient;
using Xunit;
using zp_Biz;
using zp_Model;

namespace zp_Tests
{
    /// <summary>
    /// Mail subscriptions (zp_EmailBiz) and view counters (zp_AllCountBiz).
    /// </summary>
    public class EmailCountTests : DbTest
    {
        [Fact]
        public void SubscribersGetANewsletterOnce()
        {
            Lookups();
            zp_EmailBiz biz = new zp_EmailBiz();
            int a = NewUser("a", 0);
            int b = NewUser("b", 0);
            int c = NewUser("c", 0);
            // Subscriptions are a comma-separated list of mail type IDs: a takes types 2 and 3, b
            // only 3, c only 2.
            Assert.True(biz.Update_Email(a.ToString(), "2,3"));
            Assert.True(biz.Update_Email(b.ToString(), "3"));
            Assert.True(biz.Update_Email(c.ToString(), "2"));

            // With no mail queued, Select_Top1Email returns an empty string, not null.
            Assert.Equal("", biz.Select_Top1Email());
            Assert.True(biz.Insert_Email(new zp_Email { E_FEmail = "hr@example.com", E_Title = "新职位", E_Content = "内容", E_Type = 2 }));
            string mail = biz.Select_Top1Email();
            Assert.NotEqual("", mail);
            DataSet all = biz.Select_Email();
            Assert.Equal(1, Rows(all));
            // et_Name is the name of mail type 2, joined from the type table seeded by Lookups.
            Assert.Equal("职位", all.Tables["zp_Email"].Rows[0]["et_Name"].ToString());
            zp_Email one = biz.Select_EmailByID(mail);
            Assert.Equal("新职位", one.E_Title);
            Assert.Equal(2, one.E_Type);

            string subscribers = biz.GetSub("2", mail);
            // GetSub returns, as a comma-separated string, the subscribers to type 2 who have not
            // yet received this mail. Here that is a then c, in ID order.
            Assert.Equal(a + "," + c, subscribers);
            DataSet addresses = biz.GetEmail(subscribers);
            Assert.Equal(2, Rows(addresses));
            Assert.Equal("a@example.com", addresses.Tables["zp_User"].Rows[0]["user_Email"].ToString());

            // Update_HasSend appends "," + mail to user_HasSend for each listed user. After it, a
            // drops out and only c remains.
            Assert.True(biz.Update_HasSend(mail, a.ToString()));
            Assert.Equal(c.ToString(), biz.GetSub("2", mail));
            // a is listed again here, so its field grows twice: "" then ",m" then ",m,m". This is
            // what the final assertion reads.
            Assert.True(biz.Update_HasSend(mail, subscribers));
            Assert.Equal("", biz.GetSub("2", mail));
            // b subscribes only to type 3 and never received the mail, so it is still pending
            // there.
            Assert.Equal(b.ToString(), biz.GetSub("3", mail));
            Assert.Equal("," + mail + "," + mail, Scalar("select user_HasSend from zp_User where user_ID=@id", new SqlParameter("@id", a)));
        }

        [Fact]
        public void CountersGoUpByOneACall()
        {
            Lookups();
            int employer = NewUser("employer", 1);
            int com = NewCompany(employer, "甲公司");
            int rel = NewPosting(employer, com, "职位");
            int res = NewResume(NewUser("seeker", 0), "简历");
            zp_AllCountBiz biz = new zp_AllCountBiz();
            // One row per counter: column, table, key column and the ID whose count is read.
            string[,] counters =
            {
                { "com_Count", "zp_Company", "com_ID", com.ToString() },
                { "trade_Count", "zp_Trade", "trade_ID", "2" },
                { "rel_Count", "zp_ReleaseJob", "rel_ID", rel.ToString() },
                { "res_Count", "zp_Resume", "res_ID", res.ToString() }
            };
            // Two calls per counter. The later check for "2" shows that each call adds one to a
            // count starting at 0.
            for (int i = 0; i < 2; i++)
            {
                Assert.True(biz.ComCount(com.ToString()));
                Assert.True(biz.TradeCount("2"));
                Assert.True(biz.RelCount(rel.ToString()));
                Assert.True(biz.ResCount(res.ToString()));
            }
            for (int i = 0; i < counters.GetLength(0); i++)
            {
                string sql = "select " + counters[i, 0] + " from " + counters[i, 1] + " where " + counters[i, 2] + "=@id";
                Assert.Equal("2", Scalar(sql, new SqlParameter("@id", counters[i, 3])));
            }
            // A company ID with no row returns false.
            Assert.False(biz.ComCount("999"));
        }
    }
}
