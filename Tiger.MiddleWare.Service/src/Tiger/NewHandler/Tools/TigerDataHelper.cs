using System;

namespace Tiger.NewHandler.Tools
{
    /// <summary>
    /// 服务端数据：数据库服务器时间、商品PLU信息（TigerDataHelper.Plu.cs）。
    /// </summary>
    public static partial class TigerDataHelper
    {
        /// <summary>
        /// 取数据库服务器的当前时间；失败时重试，第 3 次仍失败则抛出异常。
        /// </summary>
        public static DateTime GetTigerServiceDateTime(int requestNumber)
        {
            try
            {
                return Convert.ToDateTime(Tiger.MiddleWare.Service.GlobalHelper._Global.GetDBHelper().ExecuteScalar("SELECT GETDATE()"));
            }
            catch (Exception)
            {
                if (requestNumber >= 3)
                {
                    throw;
                }
                return GetTigerServiceDateTime(requestNumber + 1);
            }
        }
    }
}
