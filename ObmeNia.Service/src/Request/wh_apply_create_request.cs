/*
 * Turns a posted list of items into an AP sheet and saves it through import_data_request under
 * this request's branch, operator, serial and uuid. Each item becomes one detail line carrying its
 * order quantity. Every outcome, including an exception, is returned as a serialized TigerResult
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Globals.Result;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service.Request
{
    public class wh_apply_create_request : base_request,IRequest
    {
        public string jsondata { get; set; }
        public string branch_no { get; set; }
        public string sheet_no { get; set; }

        public string Execute()
        {
            try
            {
                // Wrapping jsondata in brackets lets one object or several comma-separated objects
                // parse as a list. For example, {"item_no":"1"},{"item_no":"2"} yields two items,
                // and null or empty jsondata yields an empty list.
                List<WhApplyItem> details= JsonConvert.DeserializeObject<List<WhApplyItem>>("[" + jsondata + "]");
                List<SheetDetail> sheetDetails = new List<SheetDetail>();
                // line_no starts at 0 and fills both flow_id and line_no, so the first item gets
                // "0" and the second "1". order_qty is copied into real_qty, sale_qty and
                // stock2_qty alike.
                int line_no = 0;
                foreach (var d in details)
                {
                    sheetDetails.Add(new SheetDetail()
                    {
                        item_no = d.item_no,
                        sheet_no = sheet_no,
                        flow_id = line_no.ToString(),
                        item_name = d.item_name,
                        line_no = line_no.ToString(),
                        real_qty = d.order_qty,
                        sale_qty = d.order_qty,
                        stock2_qty = d.order_qty
                    });
                    line_no++;
                }
                var sheet = new SheetInfo()
                {
                    branch_no = branch_no,
                    oper_id = oper_id,
                    sheet_no = string.IsNullOrEmpty(sheet_no) ? "" : sheet_no,
                    Details = sheetDetails.ToArray(),
                    sheet_type = SheetType.AP,
                    remark = @""
                };


                Logs.Error(@"Tiger", @"Sale需要审核流程处理");

                // These checks run before anything is saved, so an empty item list ends with the
                // NullItems error.
                if (sheet == null)
                {
                    TigerResult<String> tigerErr = new TigerResult<String>(false, @"BadHttpParameter");
                    tigerErr.ErrKey = @"BodyParmeter";
                    return JsonConvert.SerializeObject(tigerErr);
                }
                else if(sheet.Details==null||sheet.Details.Count()==0)
                {
                    TigerResult<String> tigerErr = new TigerResult<String>(false, @"PlueAddSalePeople");
                    tigerErr.ErrKey = @"NullItems";
                    return JsonConvert.SerializeObject(tigerErr);
                }
                // The save request takes its branch from this request's branch_no and copies the
                // operator, serial and uuid values this request holds.
                import_data_request request = new import_data_request();
                request.branch_no = branch_no;
                request.oper_id = oper_id;
                request.serial_no = serial_no;
                request.uuid = uuid;
                var errMsg=request.Save(sheet);
                // A non-empty string from Save is returned as a true result carrying that string.
                // An empty one produces the AddFailed error.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    Logs.Error("Tiger", "单号-" + errMsg);
                    return JsonConvert.SerializeObject(new TigerResult<string>(true, errMsg));
                }
                else
                {
                    Logs.Error("Tiger", "订单-" + errMsg);
                    TigerResult<String> tigerErr = new TigerResult<String>(false, "处理失败:"+errMsg);
                    tigerErr.ErrKey = @"AddFailed";
                    return JsonConvert.SerializeObject(tigerErr);
                }
            }
            catch (System.Exception e)
            {
                // Any exception, including a JSON parse failure in jsondata, is returned as an EXP
                // error with its message.
                Logs.Error("Tiger", e.Message);
                TigerResult<String> tigerErr = new TigerResult<String>(false, e.Message);
                tigerErr.ErrKey = @"EXP";
                return JsonConvert.SerializeObject(tigerErr);
            }
        }

        public string RequestName()
        {
            return @"wh_apply_create_request";
        }
    }
}
