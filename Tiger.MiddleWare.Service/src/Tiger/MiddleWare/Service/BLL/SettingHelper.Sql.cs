using System.Data;

namespace Tiger.MiddleWare.Service.BLL
{
    public partial class SettingHelper
    {
        /// <summary>
        /// 支付宝门店编号查询: the shop id rows of ERPTOOLRIGHT (the table GetAlipayShopID reads),
        /// with the condition appended ("" for all rows).
        /// </summary>
        private static string GetSqlStringBuilder(string condition)
        {
            return "SELECT RTRIM(TblID) TblID,RTRIM(ToolParam) ToolParam FROM ERPTOOLRIGHT" + condition;
        }

        /// <summary>
        /// 公司类型: the ShopConfig value CompanyType, read like the stock and customer numbers;
        /// null when it is not set or cannot be read.
        /// </summary>
        public static string GetCompanyType()
        {
            try
            {
                using (IDbConnection conn = GlobalHelper._Global.GetDBHelper().GetConnection())
                {
                    object obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar(conn, "SELECT BranchNo FROM ShopConfig WHERE ConfigName='CompanyType'", new IDbDataParameter[0]);
                    return obj == null ? null : obj.ToString().Trim();
                }
            }
            catch (System.Exception e)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase(_VirtualName, "Tiger.MiddleWare.Service.BLL.SettingHelper---GetCompanyType----" + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 前置平台库连接字符串: the service has one database for every company type, so this is
        /// the connection string the business GlobalHelper already built.
        /// </summary>
        public static string BuildNewConnectionString(string companyType)
        {
            return GlobalHelper._Global.ConnectionString;
        }
    }
}
