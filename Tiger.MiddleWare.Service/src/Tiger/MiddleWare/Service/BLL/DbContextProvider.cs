using Tiger.Utility.DbAccess;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 数据库上下文: the database executor the item helpers run their commands through.
    /// </summary>
    public static class DbContextProvider
    {
        /// <summary>
        /// The business GlobalHelper's executor for the service's database.
        /// </summary>
        public static MSSqlDbExecutor GetDbHelper(Tiger.MiddleWare.Business.GlobalHelper global)
        {
            return global.GetDBHelper();
        }
    }
}
