using System.Configuration;

namespace zp_Dao;

/// <summary>
///GetConnectionStringDao 的摘要说明
/// </summary>
public class GetConnectionStringDao
{
    /// <summary>
    /// 获得conStr连接字符串
    /// </summary>
    public static string GetConn()
    {
        // Throws NullReferenceException if no "conStr" entry is configured.
        return ConfigurationManager.ConnectionStrings["conStr"].ConnectionString;
    }
}
