/*
 * Runs a query built from the search text through DataService and returns the resulting DataTable
 * serialized as JSON, or a plain-text message after logging if anything throws.
 */
using System;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;

namespace ObmeNia.Service.Request
{
    public class q_item_list_request : base_achieve_request, IRequest
    {
        public string search { get; set; }

        /// <summary>
        /// 执行代码的位置
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            try
            {
                // Single quotes are doubled, e.g. a'b becomes a''b, so the text can sit inside a
                // SQL string literal; a null search stays null.
                var sql = string.Format((""), search?.Replace("'", "''"));
                return Newtonsoft.Json.JsonConvert.SerializeObject(DataService.GetDataForSql<System.Data.DataTable>(dbHelper, sql));
            }
            catch (Exception ex)
            {
                Logs.Error(("记录出错的记录"), ex.Message);
                return string.Concat((""), string.Format(("提交请求出现异常：{0}"), ex.Message), (""));
            }
        }

        public string RequestName()
        {
            return ("");
        }
    }
}
