/*
 * Looks up the sys_sczs_user row whose UserCode equals oper_id and returns the result as JSON; an
 * empty or null oper_id instead returns a failed TigerResult with ErrKey "login", and no query
 * runs.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class user_request : base_request, IRequest
    {
        public string Execute()
        {
            if (string.IsNullOrEmpty(oper_id))
            {
                TigerResult<string> result = new TigerResult<string>(false, "操作员工号为空，请检查！");
                result.ErrKey = "login";

                return JsonConvert.SerializeObject(result);
            }
            else
            {
                // Doubling each single quote keeps the value inside the SQL string literal, so
                // O'Neil becomes UserCode = 'O''Neil'.
                string sql = string.Format("select * from sys_sczs_user where UserCode = '{0}'", oper_id.Replace("'", "''"));
                return JsonConvert.SerializeObject(DataService.GetDataForSql<user>(dbHelper, sql));
            }
        }

        public string RequestName()
        {
            return "user_request";
        }
    }
}
