/*
 * Looks up a stock balance at style or barcode level: request_type picks one of two named query
 * targets, and item_no or item_subno, when non-empty, becomes the only parameter. The scalar
 * returned by DataService is serialized straight to JSON.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class q_check_request : base_request,IRequest
    {
        /// <summary>
        /// 以type为准,item_no和item_subno选其中一个进行查询
        /// </summary>
        public string request_type { get; set; }

        /// <summary>
        /// 款号
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// 货号
        /// </summary>
        public string item_subno { get; set; }

        /// <summary>
        /// 是否精确查找
        /// </summary>
        public bool accurate { get; set; }

        public string Execute()
        {
            List<SqlParameter> parameters;
            string sql = "",type;

            parameters = new List<SqlParameter>();

            type = request_type;

            // Only the style_no enum name and the literal "barcode" match, and the comparison is
            // case-sensitive, so "Barcode" falls through to the empty reply.
            if (type == Globals.Enum.ItemAndItemSubnoRequestType.style_no.ToString())
            {
                sql = "Vi_style_balance"; //到商品级别
                // A null or empty item_no adds no parameter, so the call goes out with an empty
                // parameter array.
                if (!string.IsNullOrEmpty(item_no))
                {
                    parameters.Add(Utility.Utility.CreateDbParameter("styleno", item_no));
                }
            }
            else if (type == "barcode")
            {
                sql = "Vi_barcode_balance"; //条码级别
                if (!string.IsNullOrEmpty(item_subno))
                {
                    parameters.Add(Utility.Utility.CreateDbParameter("barcode", item_subno));
                }
            }
            else
            {
                // Unknown types get an empty string rather than JSON, which callers must handle.
                return "";
            }

            // The scalar is serialized as-is, without the TigerResult wrapper the other requests
            // use.
            return JsonConvert.SerializeObject(DataService.ExecuteScalar(dbHelper, sql, parameters.ToArray()));
        }

        /// <summary>
        /// 方法名(指令名)
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            return "q_check_request";
        }
    }
}
