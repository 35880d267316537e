using System.Data;
using zp_Model;
using zp_Dao;

namespace zp_Biz
{
    /// <summary>
    /// Business-layer front for location lookups such as cities, provinces, areas and continents.
    /// </summary>
    public class zp_BasicTableBiz
    {
        /// <summary>
        /// 获取城市ID
        /// </summary>
        /// <param name="ProvinceID"></param>
        /// <returns></returns>
        public DataSet GetCity(string ProvinceID)
        {
            return new zp_BasicTableDao().GetCity(ProvinceID);
        }

        /// <summary>
        /// 获取表信息
        /// </summary>
        /// <param name="TableZiDuan">查找条件的字段</param>
        /// <param name="TableNme">查找表名</param>
        /// <returns></returns>
        public DataSet GetList(string TableZiDuan, string TableNme)
        {
            // The field and table names are passed on unchanged to the data layer.
            return new zp_BasicTableDao().GetList(TableZiDuan,TableNme);
        }

        /// <summary>
        /// 获取表信息
        /// </summary>
        /// <param name="TableZiDuan">查找条件的字段</param>
        /// <param name="TableNme">查找表名</param>
        /// <param name="ProvinceID"></param>
        /// <returns></returns>
        public DataSet GetListForProvince(string TableZiDuan, string TableNme,int ProvinceID)
        {
            // Adds a province filter to GetList. The province ID is an int here.
            return new zp_BasicTableDao().GetListForProvince(TableZiDuan, TableNme, ProvinceID);
        }

        /// <summary>
        /// 根据cityid获取provinceid
        /// </summary>
        /// <param name="cityid"></param>
        /// <returns></returns>
        public string GetFatherID(string cityid)
        {
            // Returns the parent province ID for a city ID, as a string.
            return new zp_BasicTableDao().GetFatherID(cityid);
        }

        /// <summary>
        /// 根据City_Code 获取省市信息（供后台用）
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public DataSet GetCityByCityCode(int p)
        {
            // Gives province and city data for a city code, for back-office use.
            return new zp_BasicTableDao().GetCityByCityCode(p);
        }

        /// <summary>
        /// 根据ProvinceCode获取省份名
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public string GetProvinceByProCode(string p)
        {
            return new zp_BasicTableDao().GetProvinceByProCode(p);
        }

        /// <summary>
        /// 根据区域ID获取区域信息
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public string GetQuaName(int p)
        {
            return new zp_BasicTableDao().GetQuaName(p);
        }

        /// <summary>
        /// 通过id返回大洲名称
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public string GetConName(int p)
        {
            return new zp_BasicTableDao().GetConName(p);
        }
    }
}
