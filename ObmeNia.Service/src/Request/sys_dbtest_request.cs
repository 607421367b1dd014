/*
 * Serves sys.dbtest: Realize counts sys_users rows through DataService using the inherited
 * dbHelper, and Execute serializes the resulting TigerResult.
 */
using Globals.Result;
using Newtonsoft.Json;
using System.Data;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class sys_dbtest_request : base_request, ObmeNia.Service.InterFace.IRequest
    {
        public string Execute()
        {
            return JsonConvert.SerializeObject(Realize());
        }

        public TigerResult<string> Realize()
        {
            string sql = "select count(1) from sys_users";
            var dt = DataService.GetDataForSql<DataTable>(dbHelper, sql);
            // A failed query passes the helper's error text through with a false flag.
            if (!dt.Result)
            {
                return new TigerResult<string>(false,dt.ErrMessage);
            }
            // The count value is never read; only a non-null table is reported as healthy.
            if (dt.Data != null)
            {
                return new TigerResult<string>("数据库正常");
            }
            else
            {
                return new TigerResult<string>(false,"数据库异常");
            }
        }

        public string RequestName()
        {
            return "sys.dbtest";
        }
    }
}
