using System.Data;
using zp_Model;
using zp_Dao;

namespace zp_Biz
{
    /// <summary>
    /// Handles subscription mail: user subscription options, sent marks, and the stored emails.
    /// </summary>
    public class zp_EmailBiz
    {
      /// <summary>
      /// 根据userid更新相应的订阅选项
      /// </summary>
      /// <param name="user_ID"></param>
      /// <param name="user_Sub"></param>
      /// <returns></returns>
        public bool Update_Email(string user_ID, string user_Sub)
        {
            zp_EmailDao edao = new zp_EmailDao();
           // user_Sub is passed as a string. Its format is set by the data layer.
           return edao.Update_Email(user_ID,user_Sub);
        }

        /// <summary>
        /// 获取订阅信息
        /// </summary>
        /// <param name="newsub"></param>
        /// <param name="newemail"></param>
        /// <returns></returns>
        public string GetSub(string newsub, string newemail)
        {
            zp_EmailDao edao = new zp_EmailDao();
            // Returns subscription info for the new subscription and email, as a string.
            return edao.GetSub(newsub, newemail);
        }

        /// <summary>
        /// 更新和不更新相应的数据
        /// </summary>
        /// <param name="newemail"></param>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public bool Update_HasSend(string newemail, string user_ID)
        {
            zp_EmailDao edao = new zp_EmailDao();
            // Passes the new email and user ID so the data layer can set the sent mark.
            return edao.Update_HasSend(newemail, user_ID);
        }

        /// <summary>
        /// 获取订阅邮件
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public DataSet GetEmail(string user_ID)
        {
            zp_EmailDao edao = new zp_EmailDao();
            return edao.GetEmail(user_ID);
        }

        /// <summary>
        /// 插入每天推荐的一封简历
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public bool Insert_Email(zp_Email email)
        {
            zp_EmailDao edao = new zp_EmailDao();
            return edao.Insert_Email(email);
        }

        /// <summary>
        /// 获得当前邮件
        /// </summary>
        /// <returns></returns>
        public string Select_Top1Email()
        {
            // Returns the current email as a single string.
            return new zp_EmailDao().Select_Top1Email();
        }


        //获取邮件标题，发日时间
        public DataSet Select_Email()
        {
            // Returns the email titles and send times.
            return new zp_EmailDao().Select_Email();
            
        }

        /// <summary>
        /// 查看邮件
        /// </summary>
        /// <param name="eid"></param>
        /// <returns></returns>
        public zp_Email Select_EmailByID(string eid)
        {
            return new zp_EmailDao().Select_EmailByID(eid);

        }

    }
}
