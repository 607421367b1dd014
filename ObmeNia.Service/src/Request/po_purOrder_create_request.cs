/*
 * Validates a request to create a purchase order, then calls the stored procedure
 * PO_PURORDERMANUALCREATE with the item, quantities, price, supplier, operator and flow ids, and
 * returns its outcome serialized as JSON. A unit price of exactly zero is rejected before any
 * database work, with an error keyed "price". Exceptions thrown while binding or calling are
 * logged and returned as a plain string in an error tag, not as JSON. oper_id and dbHelper come
 * from base_request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ObmeNia.Service.InterFace;
using System.Data.Common;
using ObmeNia.Service.Models;
using ObmeNia.Service.Utility;
using Newtonsoft.Json;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service.Request
{
    public class po_purOrder_create_request : base_request, IRequest
    {
        /// <summary>
        /// 物料编码
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal order_qty { get; set; }
        /// <summary>
        /// 包装数量
        /// </summary>
        public Int32 pack_qty { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal in_price { get; set; }
        /// <summary>
        /// 单价类型
        /// </summary>
        public string in_price_type { get; set; }
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string sup_no { get; set; }
        /// <summary>
        /// 来超明细的主键，多个用逗号分开
        /// </summary>
        public string flowIds { get; set; }
        /// <summary>
        /// Callers get one of two shapes: a JSON result, either the zero-price rejection or the
        /// procedure outcome, or the "&lt;error&gt;" text from the catch block.
        /// </summary>
        public string Execute()
        {
            string procedureName;
            List<DbParameter> Params;
            string storename;
            // Only an exact zero stops here; any other price goes on to the procedure.
            if (in_price == 0.00M)
            {
                var error = new Globals.Result.TigerResult<string>(false, "单价为0，不能创建采购订单");
                error.ErrKey = "price";
                return JsonConvert.SerializeObject(error);
            }
            storename = "PO_PURORDERMANUALCREATE";
            // The first eight placeholders are bound by name from Params below; p_err and p_succ
            // are not added in this method.
            procedureName = "{call " + storename + "(:item_no,:order_qty,:pack_qty,:in_price,:in_price_type,:sup_no,:oper_id,:flowIds,:p_err,:p_succ)}";
            try
            {
                // This runs before the separator swap, so the log shows flowIds as received.
                // pack_qty and in_price are joined with no separator between them.
                Logs.Debug("调用存儲过程 ", item_no + "||" + order_qty + "|" + pack_qty + in_price + "|" + in_price_type + "|" + sup_no + "|" + oper_id + "|" + flowIds);
                // Ids may arrive separated by '|'; they become comma-separated, e.g. "12|15" turns
                // into "12,15". A null flowIds or item_no throws here or at Trim and goes to the
                // catch block.
                flowIds = flowIds.Replace("|", ",");
                Params = new List<DbParameter>() {
                Utility.Utility.CreateDbParameter(":item_no", item_no .Trim() ),
                Utility.Utility.CreateDbParameter(":order_qty", order_qty),
                Utility.Utility.CreateDbParameter(":pack_qty", pack_qty),
                Utility.Utility.CreateDbParameter(":in_price", in_price),                           
                Utility.Utility.CreateDbParameter(":in_price_type",in_price_type), 
                Utility.Utility.CreateDbParameter(":sup_no", sup_no),                      
                Utility.Utility.CreateDbParameter(":oper_id", oper_id), 
                Utility.Utility.CreateDbParameter(":flowIds", flowIds)};
                return JsonConvert.SerializeObject(Utility.DataService.ExecuteProcedureNonQuery(dbHelper, procedureName, Params.ToArray()));
            }
            catch (Exception ex)
            {
                Logs.Error("调用存儲过程 ", ex.Message);
                return String.Format("<error>{0}</error>{1}", "执行sqlserver错误：" + ex.Message, "");
            }
        }
        public string RequestName()
        {
            return "po_create_requset";
        }
    }
}
