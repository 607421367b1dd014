/*
 * Records barcode stock-count lines for a branch. It checks the JSON body, looks up the branch's
 * order_qty and hands it to check_master_in_request as check_no, then uses that request's returned
 * Data as the sheet number for every line. Each line becomes an insert, update or delete
 * statement, and all the statements run as one batch. Every outcome is returned as a serialized
 * TigerResult<string>, and failures carry ErrKey 处理失败.
 */
using Globals.Result;
using Newtonsoft.Json;
using System.Text;
using System.Collections.Generic;
using System.ServiceModel.Activation;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;
using System.Data.SqlClient;
using System.Data;
using ObmeNia.Service.Models;
using System;

namespace ObmeNia.Service.Request
{
    /// <summary>
    ///盘点单条码盘点
    /// </summary>
    public class check_entry_request : base_request, IRequest
    {
        /// <summary>
        /// 机构编号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 是否使用配套件
        /// </summary>
        public string use_2unit_flag { get; set; }

        /// <summary>
        ///盘点单
        /// </summary>
        public string content { get; set; }

        
        /// <summary>
        /// 执行。
        /// </summary>
        /// <returns>执行结果。</returns>
        public string Execute()
        {
            // An empty or null body fails before any database work, with the message
            // content_cannot_be_empty.
            if(string.IsNullOrEmpty(content))
            {
                TigerResult<string> result = new TigerResult<string>(false, "content_cannot_be_empty");
                result.ErrKey = "处理失败";
                return JsonConvert.SerializeObject(result);
            }
            
            try
            {
                base.SetDbHelper();

                string order = string.Empty;
                // Single quotes are doubled so the value stays inside the SQL string literal, for
                // example a'b becomes a''b, and a null branch_no is sent as an empty string.
                string sql = string.Format("exec prc_stock_order_branch_get '{0}'", (this.branch_no ?? string.Empty).Replace("'", "''"));
                TigerResult<DataTable> branchRows = DataService.GetDataForSql<DataTable>(this.dbHelper, sql);
                if (!branchRows.Result)
                {
                    throw new Exception(branchRows.ErrKey + "#" + branchRows.ErrMessage);
                }

                if (branchRows.Data.Rows.Count == 0)
                {
                    TigerResult<string> result2 = new TigerResult<string>(false, "no_branch");
                    result2.ErrKey = "处理失败";
                    return JsonConvert.SerializeObject(result2);
                }
                // If the procedure returns several rows, only the last row's order_qty is kept.
                foreach (DataRow row in branchRows.Data.Rows)
                {
                    order = row["order_qty"].ToString();
                }
                
                // The nested request receives this request's identity fields. On success its Data
                // is the sheet number that every detail statement and the final result use.
                var pageRequest = new check_master_in_request();
                pageRequest.branch_no = this.branch_no;
                pageRequest.oper_id = this.oper_id;
                pageRequest.serial_no = this.serial_no;
                pageRequest.check_no = order;
                pageRequest.uuid = this.uuid;
                var pageResult = pageRequest.Realize();
                if (pageResult.Result == false)
                {
                    ObmeNia.Service.Tool.Logs.Error("check_master_in_request", pageResult.ErrKey + "#" + pageResult.ErrMessage);

                    TigerResult<string> result2 = new TigerResult<string>(false, pageResult.ErrMessage);
                    result2.ErrKey = "处理失败";
                    return JsonConvert.SerializeObject(result2);
                }

                // A body that is not a valid SheetDetail array throws here and ends in the catch
                // block.
                var items = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SheetDetail>>(this.content);
                var sb = new StringBuilder();
                
                for(int i =0;i<items.Count;i++)
                {
                    var item = items[i];
                    // Defaults must be applied before state is tested, so a line with no state is
                    // treated as an insert.
                    this.Correcting(item);
                    var entrySql = new check_detail_sql()
                    {
                        item_no = item.item_no,
                        real_qty = item.real_qty,
                        sheet_no = pageResult.Data,
                        branch_no = this.branch_no,
                        stock2_qty = item.stock2_qty,
                        use_2unit_flag = this.use_2unit_flag,
                        memo = item.memo,
                    };
                    if (item.state == "I")
                    {
                        // i + 1 is the line's 1-based position in the submitted list, so the third
                        // element gets 3. States other than I, U and D add no statement.
                        sb.AppendLine(entrySql.add(i + 1));
                    }
                    if (item.state == "U")
                    {
                        sb.AppendLine(entrySql.update());
                    }
                    if (item.state == "D")
                    {
                        sb.AppendLine(entrySql.delete());
                    }
                }
                
                // All statements go to the database in one call. If that call fails, the error is
                // logged and returned as a failure.
                TigerResult<int> resultTwo = DataService.ExecuteNonQuery(this.dbHelper, sb.ToString());
                if (!resultTwo.Result)
                {
                    ObmeNia.Service.Tool.Logs.Error("check_detail_add", resultTwo.ErrKey + "#" + resultTwo.ErrMessage);

                    TigerResult<string> result3 = new TigerResult<string>(false, resultTwo.ErrMessage);
                    result3.ErrKey = "处理失败";
                    return JsonConvert.SerializeObject(result3);
                }

                TigerResult<string> result4 = new TigerResult<string>(pageResult.Data);
                return JsonConvert.SerializeObject(result4);
            }
            catch (Exception ex)
            {
                // Catches anything thrown above, including the failed branch lookup, and returns
                // the full exception text as the message.
                ObmeNia.Service.Tool.Logs.Error("Message", ex.ToString());
                TigerResult<string> result = new TigerResult<string>(false, ex.ToString());
                result.ErrKey = "处理失败";
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 转码问题修正之数据处理
        /// </summary>
        /// <param name="obj"></param>
        void Correcting(Models.SheetDetail obj)
        {
            if (string.IsNullOrEmpty(obj.state))
            {
                obj.state = "I";
            }
            if (string.IsNullOrEmpty(obj.real_qty))
            {
                obj.real_qty = "0";
            }
        }

        /// <summary>
        /// 获取当前请求的名称(用于生成业务日志描述)。
        /// </summary>
        /// <returns>当前请求的名称(用于生成业务日志描述)。</returns>
        public string RequestName()
        {
            return "盘点单条码盘点";
        }
    }
}
