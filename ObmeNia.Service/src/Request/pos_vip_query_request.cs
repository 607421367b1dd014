/*
 * Finds VIP rows with status E or C whose name, card number, mobile or ID number matches the
 * search pattern, and returns them serialized as JSON.
 */
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Request;
using Newtonsoft.Json;
using System;
using System.Data;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// pos_vip_query_request
    /// </summary>
    public class pos_vip_query_request : base_request, IRequest
    {
        public string search { get; set; }

        /// <summary>
        /// 执行
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            string sql = null;

            // Runs once: an empty or null search becomes "%", which matches every row, and the
            // property keeps that value afterwards.
            while (true)
            {
                if (!string.IsNullOrEmpty(search))
                {
                    break;
                }

                search = "%";

                break;
            }

            // The search text is the whole LIKE pattern, so "138" matches only exact values unless
            // the caller adds wildcards such as "138%"; single quotes are doubled inside the
            // literal.
            sql = string.Format(@"select card_id as vip_no,vip_name,id_no,card_type as d_type,photo,monthly_year,has_login_pwd,has_contract,mobile
                                  from vips where status in ('E','C') and (vip_name LIKE '{0}' or card_id LIKE '{0}' or mobile LIKE '{0}' or id_no LIKE '{0}')", search.Replace("'", "''"));

            return JsonConvert.SerializeObject(DataService.GetDataForSql<DataTable>(dbHelper, sql));
        }

        /// <summary>
        /// 获取请求名
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            return "pos_vip_query_request";
        }
    }
}
