/*
 * Keeps per-user mail subscriptions and sent history in zp_User, and stores mail records in
 * zp_Email. GetSub finds users whose comma-separated user_Sub contains a subscription value and
 * whose user_HasSend lacks a given address, and returns their IDs as a comma list. Update_HasSend
 * and GetEmail accept such a list: the first appends the address to each user's history, the
 * second reads their addresses. ToInParams turns these lists into @id0, @id1… parameters. The
 * remaining methods insert, list and read zp_Email rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
/// <summary>
///zp_EmailDao 的摘要说明
/// </summary>
namespace zp_Dao
{
    public class zp_EmailDao
    {
        /// <summary>
        /// 更新订阅邮件
        /// </summary>
        public bool Update_Email(string user_ID, string user_Sub)
        {
            // The whole subscription string is replaced. GetSub later splits it on commas.
            sql = "update zp_User set user_Sub=@user_Sub where user_ID=@user_ID";
            SqlParameter[] param = { new SqlParameter("@user_Sub",user_Sub),new SqlParameter("@user_ID",user_ID)};
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param) > 0;
        }
        /// <summary>
        /// 匹配订阅邮箱
        /// </summary>
        public string GetSub(string newsub, string newemail)
        {
            string ret = "";
            string userIDs = "";
            // len(user_Sub)>0 skips NULL and empty subscriptions. Every other user row is loaded
            // into memory.
            sql = "select user_ID,user_sub from zp_User where len(user_Sub)>0";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_User");
            da.Dispose();
            for (int i = 0; i < ds.Tables["zp_User"].Rows.Count; i++)
            {
                string sub = ds.Tables["zp_User"].Rows[i]["user_sub"].ToString();
                string[] s = sub.Split(',');
                for (int j = 0; j < s.Length; j++)
                {
                    // The comparison is exact and case-sensitive, with no trimming, so a stored
                    // "a, b" does not match "b". A user listing the value twice is appended twice,
                    // but the IN query below still returns that user once.
                    if (newsub.Equals(s[j]))
                    {
                        // Each hit is prefixed with a comma and the first one is stripped below;
                        // for hits 3 and 7, userIDs goes ",3" then ",3,7" and becomes "3,7".
                        userIDs = userIDs + "," + ds.Tables["zp_User"].Rows[i]["user_ID"].ToString();
                    }
                }
            }
            if (userIDs.Length > 0)
            {
                userIDs = userIDs.Substring(1);
                List<SqlParameter> param = new List<SqlParameter>();
                // The second query fetches send history only for the users matched above.
                string sql1 = "select user_ID,user_HasSend from zp_User where user_ID in (" + ToInParams(userIDs, param) + ")";
                SqlDataAdapter da1 = new SqlDataAdapter(sql1, con);
                da1.SelectCommand.Parameters.AddRange(param.ToArray());
                DataSet ds1 = new DataSet();
                da1.Fill(ds1, "zp_User");
                da1.Dispose();
                bool flag = false;
                for (int i = 0; i < ds1.Tables["zp_User"].Rows.Count; i++)
                {
                    // Update_HasSend prefixes each entry with a comma, so a history ",A,B" splits
                    // into "", "A" and "B". A NULL history prints as "" and matches nothing.
                    string sub = ds1.Tables["zp_User"].Rows[i]["user_HasSend"].ToString();
                    string[] s = sub.Split(',');
                    for (int j = 0; j < s.Length; j++)
                    {
                        if (newemail.Equals(s[j]))
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        ret = ret + "," + ds1.Tables["zp_User"].Rows[i]["user_ID"].ToString();
                    }
                    // Reset so the next user's check starts fresh.
                    flag = false;
                }
                if (ret.Length > 0)
                {
                    ret = ret.Substring(1);
                }

            }
            // Returns "" when no user matches or all of them already list newemail. Otherwise it
            // returns, for example, "3,7".
            return ret;
        }
        /// <summary>
        /// 更新已经发送邮箱
        /// </summary>
        public bool Update_HasSend(string newemail, string user_ID)
        {
            List<SqlParameter> param = new List<SqlParameter>();
            // Added before ToInParams runs, so the list holds @user_HasSend and then @id0…, and
            // the names cannot clash.
            param.Add(new SqlParameter("@user_HasSend", "," + newemail));
            // Each call appends one entry, so a history ",A" becomes ",A,B" after B is sent.
            sql = "update zp_User set user_HasSend=user_HasSend+@user_HasSend where user_ID in (" + ToInParams(user_ID, param) + ")";
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param.ToArray()) > 0;
        }
        /// <summary>
        /// 查询邮箱
        /// </summary>
        public DataSet GetEmail(string user_ID)
        {
            List<SqlParameter> param = new List<SqlParameter>();
            // Returns one row per matching user. The order of rows is not specified.
            sql = "select user_Email from zp_User where user_ID in (" + ToInParams(user_ID, param) + ")";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            da.SelectCommand.Parameters.AddRange(param.ToArray());
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_User");
            da.Dispose();
            return ds;
        }
        /// <summary>
        /// 添加一条新邮件
        /// </summary>
        public bool Insert_Email(zp_Model.zp_Email email)
        {
            sql = "insert into zp_Email (e_FEmail,e_Title,e_Content,e_Smtp,e_Login,e_Pwd,e_FuJian,e_Type,e_Date) values(@e_FEmail,@e_Title,@e_Content,@e_Smtp,@e_Login,@e_Pwd,@e_FuJian,@e_Type,@e_Date)";
            SqlParameter[] param = { new SqlParameter("@e_FEmail",email.E_FEmail), new SqlParameter("@e_Title", email.E_Title), new SqlParameter("@e_Content", email.E_Content),
                                   new SqlParameter("@e_Smtp", email.E_Smtp),new SqlParameter("@e_Login", email.E_Login),new SqlParameter("@e_Pwd", email.E_Pwd),
                                   new SqlParameter("@e_FuJian", email.E_FuJian),new SqlParameter("@e_Type", email.E_Type),new SqlParameter("@e_Date", DateTime.Now)
                                   };
            int i = SqlHelper.ExecuteNonQuery(sql, CommandType.Text, param);
            return i > 0;
        }
        public string Select_Top1Email()
        {
            string ret = "";
            // Returns the highest e_ID as a string, or "" when zp_Email is empty.
            sql = "select top 1 e_ID from zp_Email order by e_ID Desc";
            SqlDataReader sqlsdr = SqlHelper.ExecuteReader(sql, CommandType.Text);
            if (sqlsdr.Read())
            {
                ret = sqlsdr["e_ID"].ToString();
            }
            sqlsdr.Close();
            sqlsdr.Dispose();
            return ret;
        }
        /// <summary>
        /// 查询邮件
        /// </summary>
        public DataSet Select_Email()
        {
            // The inner join drops mails whose e_Type has no zp_EmailType row. e_FuJian is not
            // selected.
            sql = "select e_ID,e_FEmail,e_title,e_Content,e_Smtp,e_Login,e_Pwd,zp_EmailType.et_Name,e_Date from zp_Email ,zp_EmailType where e_Type=zp_EmailType.et_ID";
            SqlDataAdapter da = new SqlDataAdapter(sql, con);
            DataSet ds = new DataSet();
            da.Fill(ds, "zp_Email");
            da.Dispose();
            return ds;
        }
        /// <summary>
        /// 按ID查询邮件
        /// </summary>
        public zp_Model.zp_Email Select_EmailByID(string eid)
        {
            zp_Model.zp_Email email = new zp_Model.zp_Email();
            sql = "select * from zp_Email where e_ID=@e_ID";
            // Only the first row is read. When no row matches, a fresh model is returned.
            SqlDataReader sqlsdr = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@e_ID", eid));
            if (sqlsdr.Read())
            {
                email.E_ID = Convert.ToInt32(sqlsdr["e_ID"]);
                email.E_FEmail = sqlsdr["e_FEmail"].ToString();
                email.E_Title = sqlsdr["e_title"].ToString();
                email.E_Content = sqlsdr["e_Content"].ToString();
                email.E_Smtp = sqlsdr["e_Smtp"].ToString();
                email.E_Login = sqlsdr["e_Login"].ToString();
                email.E_Pwd = sqlsdr["e_Pwd"].ToString();
                email.E_FuJian = sqlsdr["e_FuJian"].ToString();
                // e_Type must be non-NULL to convert. E_Date is the date value's ToString, so its
                // format follows the current culture.
                email.E_Type = Convert.ToInt32(sqlsdr["e_Type"].ToString());
                email.E_Date = sqlsdr["e_Date"].ToString();
            }
            sqlsdr.Close();
            sqlsdr.Dispose();
            return email;
        }
        /// <summary>
        /// 把逗号分隔的ID转换成参数列表
        /// </summary>
        private static string ToInParams(string ids, List<SqlParameter> param)
        {
            // This is the same helper as in zp_AReleaseJobDao, and changing one copy does not
            // change the other.
            string[] s = (ids ?? "").Split(',');
            string names = "";
            for (int i = 0; i < s.Length; i++)
            {
                names = names + (i > 0 ? "," : "") + "@id" + i;
                param.Add(new SqlParameter("@id" + i, s[i].Trim()));
            }
            return names;
        }
        /// <summary>
        /// Shared by all methods. Each method assigns it before use.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Read from the "conStr" configuration entry when the DAO is constructed. Only the
        /// adapter-based queries use it.
        /// </summary>
        private string con = GetConnectionStringDao.GetConn();
    }
}
