/*
 * Answers a sale-price rate query with a fixed range of 0.21 to 0.50, wrapped in a TigerResult and
 * serialized to JSON.
 */
using Globals.Result;
using Newtonsoft.Json;
using System.Data.SqlClient;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class q_cls_sale_price_rate_request : base_request,IRequest
    {
        /// <summary>
        /// 类别编码
        /// </summary>
        public string class_no { get; set; }
        public string Execute()
        {
            // The m suffix makes these decimals, so they serialize exactly as 0.21 and 0.50.
            var value = new { min_rate = 0.21m, max_rate = 0.50m };
            return JsonConvert.SerializeObject(new TigerResult<object>(value));
        }

        /// <summary>
        /// 方法名(指令名)
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            return "q_cls_sale_price_rate_request";
        }

    }
}
