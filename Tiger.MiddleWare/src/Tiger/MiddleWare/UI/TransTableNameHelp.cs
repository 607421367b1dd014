using System.Configuration;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 对接参数表名
    /// </summary>
    public static class TransTableNameHelp
    {
        /// <summary>
        /// The settings table name for the given slot, from the program settings (appSettings key
        /// "TransTable" + index); null when not set.
        /// </summary>
        public static string CurrentTable(int index)
        {
            return ConfigurationManager.AppSettings["TransTable" + index];
        }
    }
}
