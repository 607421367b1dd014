/*
 * Static helpers that build a rule error from an action string and a SQL Server connection from a
 * connection string.
 */
namespace ObmeNia.Service.Utility
{
    public class DapperService
    {
        public static Com.Application.Base.AppRuleError GetActionError(string action)
        {
            return new Com.Application.Base.AppRuleError(action);
        }

        public static System.Data.SqlClient.SqlConnection CreateChannel(string connectionString)
        {
            // The connection comes back unopened, so the caller must open it and owns its
            // disposal.
            return new System.Data.SqlClient.SqlConnection(connectionString);
        }
    }
}
