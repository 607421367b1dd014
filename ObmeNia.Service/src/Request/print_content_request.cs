/*
 * Builds printable text for one business document and returns it as a JSON-serialized result.
 * Execute settles a page width, then branches on print_type into one of six cases. Each case loads
 * a report layout through GetReportTemplate and runs a matching query request with this request's
 * uuid, serial, operator, branch and sheet number. It puts the first returned record and its
 * detail lists into a dictionary keyed by names such as ord, pos, print, DETAIL and PAYMENT, then
 * renders it through ReportPrint with a TextPrinter into a string. The text is then optionally
 * Base64-encoded, and the wh_inout row for sheet_no is flagged as printed. Query failures or empty
 * results return early as serialized errors, before that flag is written.
 */
using Globals.Result;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using ObmeNia.Service.Utility;
using Tiger.Report.Design.Model;
using Tiger.Report.Design.UConvert;
using Tiger.Report.Print;
using ObmeNia.Service.Models;
using Tiger.Priter.POSPrinter;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 功能单据打印请求
    /// </summary>
    public class print_content_request : base_request, InterFace.IRequest
    {
        /// <summary>
        /// 打印类型，为POS单、POS批销单、PO采购单模板
        /// </summary>
        public string print_type { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 打印机名称
        /// </summary>
        public string printer { get; set; }

        /// <summary>
        /// 页宽
        /// </summary>
        public int? page_size { get; set; }

        /// <summary>
        /// Any non-empty value switches the output to the encoded form built at the end of Execute;
        /// null or empty returns the rendered text as is.
        /// </summary>
        public string new_print { get; set; }
        /// <summary>
        /// 执行打印
        /// </summary>
        public string Execute()
        {
            // Starts with empty data; Data is overwritten with the rendered or encoded text before
            // a successful return.
            TigerResult<string> result = new TigerResult<string>("");

            //打印内容（Json类型）
            Dictionary<string, object> dicContent = new Dictionary<string, object>();

            // Filled by ReportPrint.Print through its ref parameter; if print_type matches none of
            // the branches it stays empty.
            String PrintContent = "";
            // Initialises the dbHelper used by the final UPDATE; every sub-request below calls its
            // own SetDbHelper separately.
            SetDbHelper();

            // A missing or zero width defaults to 80. The serial check that follows then overrides
            // any width, so a request with page_size 80 from that serial ends up with 58. The
            // final width selects the template row, so a template must exist for it.
            if (this.page_size == null || this.page_size == 0)
                this.page_size = 80;
            if (serial_no == "NARROW_PAPER_SERIAL")
                this.page_size = 58;

            ReportPrint rePrint = new ReportPrint();
            // print_type must not be null, or Trim throws. Matching below is exact and
            // case-sensitive after trimming.
            this.print_type = this.print_type.Trim();
            string pt = this.print_type;

            if ("ord".Trim() == pt.Trim())
            {
                #region ord 订货单
                // Template id 1 is the order layout; each branch passes its own id together with
                // the resolved width.
                rePrint.Items = GetReportTemplate(1, (int)page_size).Panels;

                po_purOrder_query_request request = new po_purOrder_query_request
                {
                    uuid = this.uuid,
                    serial_no = this.serial_no,
                    oper_id = this.oper_id,
                    sheet_no = this.sheet_no,
                    branch_no = this.branch_no
                };
                request.SetDbHelper();
                var poOrder = request.PoOrder();
                // A failed query is returned as its own serialized result, unchanged.
                if (poOrder.Result == false)
                {
                    return JsonConvert.SerializeObject(poOrder);
                }
                // A successful query with zero rows is turned into a not-found error rather than
                // printing an empty sheet.
                if (poOrder.Total.TotalCount == 0)
                {
                    return JsonConvert.SerializeObject(new TigerResult<string>(false, "未查询到单据数据"));
                }
                dicContent = new Dictionary<string, object>();
                // Only the first record is printed: its header goes under "ord" and its items
                // under "DETAIL" as a list.
                dicContent.Add("ord", poOrder.Data[0]);
                dicContent.Add("DETAIL", poOrder.Data[0].Items.ToList());

                rePrint.DataSource = dicContent;
                rePrint.POSPrinter = new TextPrinter();
                rePrint.Print("", ref PrintContent);
                #endregion
            }
            else if ("pos".Trim() == pt.Trim())
            {
                #region pos
                rePrint.Items = GetReportTemplate(2, (int)page_size).Panels;

                //获取打印单据内容

                pos_sale_query_request request = new pos_sale_query_request()
                {
                    uuid = this.uuid,
                    branch_no = this.branch_no,
                    serial_no = this.serial_no,
                    oper_id = this.oper_id,
                    flow_no = this.sheet_no
                };
                request.SetDbHelper();
                dicContent = new Dictionary<string, object>();
                // Orders returns a plain list with no Result flag, so only the empty case is
                // checked; the sheet number was passed as flow_no.
                List<PosOrder> orders = request.Orders();
                if (orders.Count == 0)
                {
                    return JsonConvert.SerializeObject(new TigerResult<string>(false, "未查询到单据数据"));
                }
                // The count check above guarantees FirstOrDefault is not null here. Payments are
                // exposed to the layout under "PAYMENT".
                dicContent.Add("pos", orders.FirstOrDefault());
                dicContent.Add("DETAIL", orders.FirstOrDefault().details);
                dicContent.Add("PAYMENT", orders.FirstOrDefault().payment);

                rePrint.DataSource = dicContent;
                rePrint.POSPrinter = new TextPrinter();
                rePrint.Print("", ref PrintContent);
                #endregion
            }
            else if ("wholerm".Trim() == pt.Trim())
            {
                #region wholerm
                // The wholerm and wholeorder branches share template id 4.
                rePrint.Items = GetReportTemplate(4, (int)page_size).Panels;

                //获取打印单据内容

                pos_batch_sale_query_request request = new pos_batch_sale_query_request()
                {
                    uuid = this.uuid,
                    branch_no = this.branch_no,
                    serial_no = this.serial_no,
                    oper_id = this.oper_id,
                    sheet_no = this.sheet_no
                };
                request.SetDbHelper();
                var PosBatchSale = request.Order();
                if (PosBatchSale.Result == false)
                {
                    return JsonConvert.SerializeObject(PosBatchSale);
                }
                PosBatchSale batchSale = PosBatchSale.Data.FirstOrDefault();
                if (batchSale == null)
                {
                    // An empty data set yields a validation-failure message here, unlike the
                    // not-found message used by other branches.
                    return JsonConvert.SerializeObject(new TigerResult<string>(false, "验证未通过"));
                }
                dicContent = new Dictionary<string, object>();
                dicContent.Add("print", batchSale);
                // Where real_price is set, it overwrites sale_price on the fetched detail objects
                // in place, so the layout prints the actual price: sale_price 10 with real_price 8
                // prints 8.
                foreach (PosBatchSaleDetail detail in batchSale.details)
                {
                    if (detail.real_price.HasValue)
                        detail.sale_price = detail.real_price.Value;
                }
                dicContent.Add("DETAIL", batchSale.details);

                rePrint.DataSource = dicContent;
                rePrint.POSPrinter = new TextPrinter();
                rePrint.Print("", ref PrintContent);
                #endregion
            }
            else if ("wholeorder".Trim() == pt.Trim())
            {
                #region wholeorder
                rePrint.Items = GetReportTemplate(4, (int)page_size).Panels;

                //获取打印单据内容

                pos_batch_order_query_request resquet = new pos_batch_order_query_request()
                {
                    uuid = this.uuid,
                    branch_no = this.branch_no,
                    serial_no = this.serial_no,
                    oper_id = this.oper_id,
                    sheet_no = this.sheet_no
                };
                resquet.SetDbHelper();
                var receipt = resquet.Order();
                if (receipt.Result == false)
                {
                    return JsonConvert.SerializeObject(receipt);
                }
                PosBatchSale batchOrder = receipt.Data.FirstOrDefault();
                if (batchOrder == null)
                {
                    return JsonConvert.SerializeObject(new TigerResult<string>(false, "验证未通过"));
                }
                dicContent = new Dictionary<string, object>();
                dicContent.Add("print", batchOrder);
                foreach (PosBatchSaleDetail detail in batchOrder.details)
                {
                    if (detail.real_price.HasValue)
                        detail.sale_price = detail.real_price.Value;
                }
                dicContent.Add("DETAIL", batchOrder.details);

                rePrint.DataSource = dicContent;
                rePrint.POSPrinter = new TextPrinter();
                rePrint.Print("", ref PrintContent);
                #endregion
            }
            else if ("out".Trim() == pt.Trim())
            {
                #region out
                // Template id 5; unlike the io branch, no sheettype is set on the query.
                rePrint.Items = GetReportTemplate(5, (int)page_size).Panels;

                //获取打印单据内容

                wh_inout_query_request request = new wh_inout_query_request()
                {
                    uuid = this.uuid,
                    branch_no = this.branch_no,
                    serial_no = this.serial_no,
                    oper_id = this.oper_id,
                    sheet_no = this.sheet_no
                };
                request.SetDbHelper();
                var inOut = request.PoOrder();
                if (inOut.Result == false)
                {
                    return JsonConvert.SerializeObject(inOut);
                }
                WhInOut sheet = inOut.Data.FirstOrDefault();
                if (sheet == null)
                {
                    return JsonConvert.SerializeObject(new TigerResult<string>(false, "未查询到单据数据"));
                }
                dicContent = new Dictionary<string, object>();
                dicContent.Add("print", sheet);
                dicContent.Add("DETAIL", sheet.Items);

                rePrint.DataSource = dicContent;
                rePrint.POSPrinter = new TextPrinter();
                rePrint.Print("", ref PrintContent);
                #endregion
            }
            else if ("io".Trim() == pt.Trim())
            {
                #region io
                rePrint.Items = GetReportTemplate(6, (int)page_size).Panels;

                //获取打印单据内容

                wh_inout_query_request request = new wh_inout_query_request()
                {
                    uuid = this.uuid,
                    sheettype = SheetType.IO.ToString(),
                    branch_no = this.branch_no,
                    serial_no = this.serial_no,
                    oper_id = this.oper_id,
                    sheet_no = this.sheet_no
                };
                request.SetDbHelper();
                var inOut = request.PoOrder();
                if (inOut.Result == false)
                {
                    return JsonConvert.SerializeObject(inOut);
                }
                WhInOut sheet = inOut.Data.FirstOrDefault();
                if (sheet == null)
                {
                    return JsonConvert.SerializeObject(new TigerResult<string>(false, "未查询到单据数据"));
                }
                dicContent = new Dictionary<string, object>();
                dicContent.Add("print", sheet);
                dicContent.Add("DETAIL", sheet.Items);

                rePrint.DataSource = dicContent;
                rePrint.POSPrinter = new TextPrinter();
                rePrint.Print("", ref PrintContent);
                #endregion
            }

            // Both branches assign result.Data, so the caller always gets either plain or encoded
            // text.
            if (!string.IsNullOrEmpty(new_print))
            {
                // A fixed suffix is appended before encoding, so it becomes part of the Base64
                // payload.
                PrintContent = PrintContent + "PRINT_SUFFIX";
                // The text is turned into bytes with a named code page rather than .NET's internal
                // UTF-16, so the receiver must decode with that same encoding.
                string encodedContent = Convert.ToBase64String(Encoding.GetEncoding("ENCODING_NAME").GetBytes(PrintContent));
                // The substitution is applied to the Base64 text after encoding, not to the
                // original content.
                encodedContent = encodedContent.Replace("REPLACE_FROM", "REPLACE_TO");
                result.Data = encodedContent;
            }
            else
            {
                result.Data = PrintContent;
            }

            List<SqlParameter> sqlParams = new List<SqlParameter>();
            sqlParams.Add(Utility.Utility.CreateDbParameter("@sheet_no", sheet_no));
            // This runs for every print_type that reaches this point, including one that matched
            // no branch. It marks the row with the given sheet_no through a SQL parameter. If the
            // update fails, the rendered content is not returned; the update's error result is
            // returned instead.
            TigerResult<int> execresult = DataService.ExecuteNonQuery(dbHelper, "UPDATE wh_inout SET print_flag='1' WHERE sheet_no=@sheet_no", sqlParams.ToArray());
            if (execresult.Result == false)
            {
                return JsonConvert.SerializeObject(execresult);
            }

            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取打印模板数据
        /// </summary>
        /// <param name="Template">模板Id</param>
        /// <param name="page_size">页宽</param>
        /// <returns></returns>
        private ReportTemplate GetReportTemplate(int Template, int page_size)
        {
            // Template and page_size are formatted straight into the SQL text; for example,
            // Template 4 and width 58 give "ReportID=4 and page_size=58". The query runs against
            // the OnlineSourceDB connection, not this request's dbHelper.
            string sql = string.Format("select * from pos_reportprinttemplate where ReportID={0} and page_size={2}", Template, serial_no, page_size);
            var _Apitemplate = DataService.GetDataForSql<ReportTemplate>(ConnectionSetting.OnlineSourceDB, sql);
            // DataJson holds Base64 text. It is decoded into a JSON string, deserialized as the
            // panel list, and attached to Panels, which Execute assigns to rePrint.Items.
            string str = ImageConver.Base64StringToString(_Apitemplate.Data.DataJson);
            List<ReportPanelData> _ReportPanelDatas = JsonConvert.DeserializeObject<List<ReportPanelData>>(str);
            _Apitemplate.Data.Panels = _ReportPanelDatas;
            return _Apitemplate.Data;
        }

        /// <summary>
        /// Returns the fixed name under which this request type identifies itself through IRequest.
        /// </summary>
        public string RequestName()
        {
            return "print_content";
        }
    }
}
