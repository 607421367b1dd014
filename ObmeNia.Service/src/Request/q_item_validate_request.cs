/*
 * Checks that an item exists for a customer-return bill by running a scalar lookup on item_no and
 * turning the outcome into a JSON TigerResult. Only the ce_storage action sets a query and a
 * not-found message. A non-null scalar other than "0" yields "ok", "0" yields a failure carrying
 * that message, and null yields a generic not-found failure. Any exception is logged and answered
 * with a hand-built JSON object holding only a msg field.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service.Request
{
    public class q_item_validate_request : base_achieve_request,IRequest
    {
        /// <summary>
        /// 货号
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// 分公司编号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 业务单类型：ce_storage:客户退货
        /// </summary>
        public string aciton { get; set; }
        public string Execute()
        {
            string sql = "", msg = "", result="";
            object value;
            try
            {
                if (aciton == cls_bill_action.ce_storage.ToString()) //客户退货
                {
                    sql = "select style_no from s_style  where deleted=0 and barcode=1534 and style_no=@style_no and status=1"; //查找编码
                    msg = "Vi_item不存在";
                }

                // A null item_no is sent as DBNull.Value, because ADO.NET treats a null parameter
                // value as not supplied rather than as SQL NULL.
                value = Utility.DataService.ExecuteScalar(dbHelper, sql, new SqlParameter[] { new SqlParameter("@style_no", (object)item_no ?? DBNull.Value) });
                if (value != null)
                {
                    if (value.ToString() == "0")
                    {
                        result = JsonConvert.SerializeObject(new TigerResult<string>(false, msg));
                    }
                    else
                    {
                        result = JsonConvert.SerializeObject(new TigerResult<string>("ok"));
                    }
                }
                else
                {
                    result = JsonConvert.SerializeObject(new TigerResult<string>(false, "查找编码不存在"));
                }
            }
            catch(Exception ex)
            {
                Logs.Error("q_item_validate_request error", ex.Message);
                result = string.Concat("{\"msg\":\"", string.Format("Vi_style中没有该记录", ex.Message), "\"}");
            }
            return result;
        }

        /// <summary>
        /// 方法名(指令名)
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            return "q_item_validate_request";
        }

    }
}
