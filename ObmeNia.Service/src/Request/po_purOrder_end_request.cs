/*
 * Marks purchase-order flow rows as ended and then updates related task records. jsondata holds
 * one or more comma-joined JSON objects, which are parsed as a PoOrderDetail list. Each detail
 * adds one UPDATE of IS_END by flow_id, and the batch runs in a single call. Only if that call
 * reports success does changMasterStatus set bis_status 106 and msg_status 2 on the linked task
 * rows. The first update's result is returned as JSON, and exceptions become an error-tag string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ObmeNia.Service.InterFace;
using System.Data.Common;
using ObmeNia.Service.Models;
using Newtonsoft.Json;
using ObmeNia.Service.Utility;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service.Request
{
    public class po_purOrder_end_request : base_request, IRequest
    {

        /// <summary>
        /// 收货单明细请求字符
        /// </summary>
        public string jsondata { get; set; }


        public string Execute()
        {
            try
            {
                // Wrapping in brackets turns a single object or a sequence like "{...},{...}" into
                // a JSON array, giving one list entry per object.
                var Detail = JsonConvert.DeserializeObject<List<PoOrderDetail>>("[" + jsondata + "]");
                string sql = "";
                foreach (var item in Detail)
                {
                    // Single quotes in is_end are doubled so the quoted literal stays closed;
                    // flow_id goes in unquoted.
                    sql += String.Format("UPDATE PO_PURORDER_FLOW set IS_END='{0}' where flow_id={1};", (Convert.ToString(item.is_end) ?? "").Replace("'", "''"), item.flow_id);
                }

                var result = Utility.DataService.ExecuteNonQuery(dbHelper, sql);

                //结束成功，需要
                //点结束时回写c_login_task_data业务档案状态=106、消息状态=2
                if (result.Result)
                {
                    // The task update's result does not change what Execute returns.
                    changMasterStatus(Detail);
                }


                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                Logs.Error(RequestName(), ex.Message);
                return String.Format("<error>{0}</error>{1}", "执行sqlserver错误：" + ex.Message, "");
            }
        }

        /// <summary>
        /// 手持中点结束订单时，把订单的业务档案状态更改为106、消息状态更改为2
        /// </summary>
        public void changMasterStatus(List<PoOrderDetail> Detail)
        {
            string str = "";
            foreach (var item in Detail)
            {
                //加逗号分割
                if (str != "")
                {
                    str += ",";
                }
                // For flow ids 5 and 9 the list becomes "5,9".
                str += item.flow_id;
            }

            // Only flows whose detail has ISVIRTUAL=0 count, and GROUP BY gives each
            // pick_requst_no once.
            string sql = "update c_logint_task_data set  bis_status=106,msg_status=2  where pick_requst_no in (select pick_requst_no from po_purorder_flow pf inner join PO_PURORDER_DETAIL pd on pf.DETAIL_ID=pd.DETAIL_ID and    pd.ISVIRTUAL=0   where   pf.flow_id in (" + str + ") group by pick_requst_no)";

         var result = Utility.DataService.ExecuteNonQuery(dbHelper, sql);
        }

        public string RequestName()
        {
            return "po_end_requset";
        }
    }
}
