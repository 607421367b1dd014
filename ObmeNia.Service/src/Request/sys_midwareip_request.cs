/*
 * Serves sys.midwareip: Realize reads serverip from the first cm_service row through DataService
 * and wraps it in a TigerResult, which Execute serializes.
 */
using Globals.Result;
using Newtonsoft.Json;
using System.Data;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class sys_midwareip_request : base_request, ObmeNia.Service.InterFace.IRequest
    {
        public string Execute()
        {
            return JsonConvert.SerializeObject(Realize());
        }

        public TigerResult<string> Realize()
        {
            string sql = "select top 1 serverip from cm_service";
            var dt = DataService.GetDataForSql<DataTable>(dbHelper, sql);
            if (!dt.Result)
            {
                return new TigerResult<string>(false, dt.ErrMessage);
            }
            // With top 1 the count is 0 or 1, so an empty cm_service table yields the false
            // not-found result.
            if (dt.Data.Rows.Count == 1)
            {
                // A DBNull serverip turns into an empty string here.
                return new TigerResult<string>(dt.Data.Rows[0]["serverip"].ToString());
            }
            else
            {
                return new TigerResult<string>(false, "中间件不存在");
            }
        }

        public string RequestName()
        {
            return "sys.midwareip";
        }
    }
}
