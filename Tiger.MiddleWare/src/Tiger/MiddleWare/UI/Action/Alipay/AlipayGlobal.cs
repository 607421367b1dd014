using System.Data;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// The Business GlobalHelper calls of the Alipay helper (its _Global): log, POS settings,
    /// transactions.
    /// </summary>
    internal class AlipayGlobal
    {
        private readonly Tiger.MiddleWare.Business.GlobalHelper global;

        public AlipayGlobal(Tiger.MiddleWare.Business.GlobalHelper global)
        {
            this.global = global;
        }

        /// <summary>
        /// Writes the message to the error log, titled with its kind.
        /// </summary>
        public void Log(LogFileType fileType, LogInfoType infoType, string msg)
        {
            global.OutputLog(infoType.ToString(), msg);
        }

        /// <summary>
        /// The row of the named settings table kept for the given POS code, or null when there is
        /// none. The table name is the caller's fixed text; the code goes in as a parameter.
        /// </summary>
        public DataRow GetOtherInfo(IDbTransaction trans, string posCode, string tableName)
        {
            DataTable table = global.ExecuteDataTable("SELECT * FROM " + tableName + " WHERE POSCode=@POSCode", global.CreateParameter("@POSCode", posCode ?? ""));
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        public IDbTransaction BeginTransaction()
        {
            return global.BeginTransaction();
        }

        public int ExecuteNonQuery(IDbTransaction trans, string sql, params IDbDataParameter[] parameters)
        {
            return global.ExecuteNonQuery(trans, sql, parameters ?? new IDbDataParameter[0]);
        }
    }
}
