/*
 * Applies a checkup action to warehouse in/out documents and returns the outcome as a JSON string.
 * Execute filters a fixed update statement by two id lists and runs it with checkup as a
 * parameter. On success it reads the rows for flow_ids back. Failures and exceptions are also
 * returned as JSON rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ObmeNia.Service.Request
{
    public class wh_inout_checkup_request : base_request, InterFace.IRequest
    {
        #region 属性获取

        #region 单据id，多个就用,号隔开
        public string flow_ids{ get; set; }
        #endregion

        #region 审核反审  1--审核   2---反审
        public string checkup { get; set; }
        #endregion

        #region 审核id
        public string approve_id { get; set; }
        #endregion

        #endregion

        public string Execute()
        {
            string result=null;
            try
            {
                string sql = MenuCodeConst.wh_inout_checkup_sql;
                Globals.Result.TigerResult<DataTable> dtRes;
                Globals.Result.TigerResult<int> intRes;
                #region 审核反审操作
                // flow_id must appear in both approve_id and flow_ids, so only ids in both lists
                // are affected; for example, "3,4" and "4,5" match only 4.
                sql = sql + " where a.flow_id in (" + ToSqlInList(approve_id) + ")";

                sql = sql + " and a.flow_id in (" + ToSqlInList(flow_ids) + ") ";

                // A null checkup is sent as an empty string.
                intRes = Service.Utility.DataService.ExecuteNonQuery(dbHelper, sql, new System.Data.SqlClient.SqlParameter("@checkup", checkup ?? ""));
                #endregion

                if (intRes.Result)
                {
                    sql = string.Format(MenuCodeConst.wh_inout_checkup_Query, ToSqlInList(flow_ids));
                    dtRes = Service.Utility.DataService.GetDataForSql<DataTable>(dbHelper, sql);
                    // When the read-back fails or finds no rows, the caller gets the requested ids
                    // instead, still tagged with checkup.
                    if (dtRes.Result && dtRes.Data.Rows.Count > 0)
                    {
                        dtRes.Tag = checkup;
                        result = Newtonsoft.Json.JsonConvert.SerializeObject(dtRes);
                    }
                    else
                    {
                        Globals.Result.TigerResult<List<string>> result2 = new Globals.Result.TigerResult<List<string>>(flow_ids.Split(',').ToList<string>());
                        result2.Tag = checkup;
                        result = Newtonsoft.Json.JsonConvert.SerializeObject(result2);
                    }
                }
                else
                {
                    result = Newtonsoft.Json.JsonConvert.SerializeObject(intRes);
                }
            }
            catch (Exception ex)
            {
                Service.Tool.Logs.Error("operation/wh_inout_request/middleware", ex.Message);
                result = "{\"Result\":false,\"Message\":\"" + string.Format("审核异常：{0}", ex.Message) + "\"}";
            }
            return result;
        }

        public string RequestName()
        {
            return "operation/wh_inout_checkup_request";
        }

        private static string ToSqlInList(string ids)
        {
            // Quotes each comma-separated id and doubles any embedded quote: " 12,a'b" becomes
            // "'12','a''b'". A null ids throws, which Execute catches.
            return "'" + string.Join("','", ids.Split(',').Select(s => s.Trim().Replace("'", "''"))) + "'";
        }
    }
}
