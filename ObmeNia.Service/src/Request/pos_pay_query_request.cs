/*
 * Looks up payment flow records with status 1, optionally narrowed by trade number and platform
 * order number, and returns the whole query result serialized as JSON with the newest payment
 * first.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class pos_pay_query_request : base_request, IRequest
    {
        /// <summary>
        ///  平台订单号
        /// </summary>
        public string flow_no { get; set; }

        public string trade_no { get; set; }

        public string Execute()
        {
            string strSql;
            strSql = "SELECT trade_no,auth_code, total_amount, paid_amount, pay_time, point_amt FROM app_payment_flow WHERE status = 1 ";
            // Each filter is added only when it is non-empty, so with both empty every status-1
            // row is returned; single quotes are doubled before the value goes into the literal.
            if (!string.IsNullOrEmpty(trade_no))
            {
                strSql += string.Format(" AND trade_no='{0}'", trade_no.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(flow_no))
            {
                strSql += string.Format(" AND flow_no='{0}'", flow_no.Replace("'", "''"));
            }
            strSql += " ORDER BY pay_time DESC";
 
            return JsonConvert.SerializeObject(DataService.GetDataForSql<DataTable>(ConnectionSetting.OnlineSourceDB, strSql));
        }

        public string RequestName()
        {
            return "pos_pay_query_request";
        }
    }
}
