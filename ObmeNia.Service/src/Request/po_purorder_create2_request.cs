/*
 * Turns a JSON list of purchase lines into a purchase-order sheet. Execute first rejects an empty
 * list, or any line whose in_price is zero. It then has an import_data_request build SQL for each
 * line under one shared GUID key and runs that SQL. Next it calls pr_app_mrp_import_data, using
 * the first line's approve_flag, and adds one row per line tied to the key it returns. Every
 * outcome, errors included, comes back as a serialized TigerResult.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using System.Text;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class po_purOrder_create2_request : base_request, IRequest
    {
        public string jsondata { get; set; }

        private class pur_data
        {
            public string branch_no { get; set; }
            public string item_no { get; set; }
            public decimal order_qty { get; set; }
            public decimal pack_qty { get; set; }
            public decimal in_price { get; set; }
            public string in_price_type { get; set; }
            public string sup_no { get; set; }
            public string approve_flag { get; set; }
        }

        public string Execute()
        {

            // JSON text of null yields null data, which falls through to the no-data branch below.
            var data = JsonConvert.DeserializeObject<List<pur_data>>(jsondata);
            if (data != null && data.Count() > 0)
            {
                // Validation runs before anything is built or written, so one zero price rejects
                // the whole batch; negative prices still pass.
                if (data.Any(t => t.in_price == 0))
                {
                    var json = new TigerResult<string>(false, "价格不能为空或0");
                    json.ErrKey = "操作_失败";
                    return JsonConvert.SerializeObject(json);
                }
            }
            else
            {
                var json = new TigerResult<string>(false, "没有数据");
                json.ErrKey = "操作_失败";
                return JsonConvert.SerializeObject(json);
            }

            StringBuilder sb = new StringBuilder();
            StringBuilder sb1 = new StringBuilder();
            var file_time = DateTime.Now;
            var e_date = file_time.ToString("yyyy-MM-dd");



            // This second date is seven days after today: a run on the 1st gives the 8th.
            var result = file_time.AddDays(7).ToString("yyyy-MM-dd");

            // One value groups every line of this call; it is passed to each add call and to
            // pr_app_mrp_import_data.
            var uuid = Guid.NewGuid();
            var servierno = uuid.ToString();

            ObmeNia.Service.Request.import_data_request import_data;

            // The helper takes serial_no, oper_id and uuid from this request, and SetDbHelper runs
            // before any add call.
            import_data_request import_data1 = new import_data_request();
            import_data1.serial_no = serial_no;
            import_data1.oper_id = oper_id;
            import_data1.uuid = this.uuid;
            import_data = import_data1;
            import_data.SetDbHelper();

            // Line numbers start at 1 and follow the order of the JSON list.
            int i = 1;
            foreach (var item in data)
            {

                ObmeNia.Service.Models.SheetDetail sd = new Models.SheetDetail();
                sd.line_no = i.ToString();
                sd.item_no = item.item_no;
                sd.real_qty = item.order_qty.ToString();
                sd.price = item.in_price.ToString();
                if (string.IsNullOrEmpty(sd.sale_price))
                {
                    sd.sale_price = "";
                }
                if (string.IsNullOrEmpty(sd.sale_qty))
                {
                    sd.sale_qty = "";
                }
                // add returns SQL text that accumulates in sb; nothing is executed until the try
                // block, and e_date is passed twice.
                sb.Append(import_data.add(servierno, e_date, item.branch_no, item.sup_no, e_date, result, "", "", sd));

                i++;
            }
            #region 增加发起单子逻辑
            try
            {
                //2018年5月5日12:03:01 执行SQL
                DataService.ExecuteNonQuery(dbHelper, sb.ToString());
                // This runs only after the detail SQL has executed, and it reads approve_flag from
                // data[0] alone.
                var key =
                    import_data.pr_app_mrp_import_data(servierno, "", SheetType.PO, "", data[0].approve_flag, oper_id);
                int j = 1;
                foreach (var item in data)
                {
                    // j numbers the rows the same way as line_no above, and a null in_price_type
                    // becomes empty with single quotes doubled.
                    sb1.Append(string.Format("(index{0},'{1}',{2},{3},0,0)", j, (item.in_price_type ?? "").Replace("'", "''"), item.pack_qty, key));
                    j++;
                }
                var data_sql = sb1.ToString();
                DataService.ExecuteNonQuery(dbHelper, data_sql);
                return JsonConvert.SerializeObject(new TigerResult<string>(key));
            }
            catch (Exception ex)
            {
                ObmeNia.Service.Tool.Logs.Error("新增_出错了", ex.Message);
                var json = new TigerResult<string>(false, ex.Message);
                json.ErrKey = "操作_失败";
                return JsonConvert.SerializeObject(json);
            }
            #endregion
        }
        public string RequestName()
        {
            // The name matches the class name in lower case.
            return "po_purorder_create2_request";
        }
    }
}
