/*
 * Turns a JSON transfer request into one multi-statement SQL script and runs it through
 * DataService.ExecuteNonQuery. Execute parses jsondata into the nested all_master and all_detail
 * types. It then appends the sheet-number SQL, one header insert and one insert per detail line.
 * CreateSheetnoSql must come first, because it sets the @sheetno session variable that every later
 * insert reads. String values are escaped with EscapeSql before being formatted into the SQL text,
 * and both success and failure come back as serialized JSON.
 */
using System;
using System.Linq;
using System.Text;
using ObmeNia.Service.Tool;
using ObmeNia.Service.InterFace;
using Newtonsoft.Json;
using ObmeNia.Service.Utility;
namespace ObmeNia.Service.Request
{
    public class wh_allocate_create_request : base_request, IRequest
    {
        /// <summary>
        /// JSON text for a single all_master object with its details array; it must be set before
        /// Execute is called.
        /// </summary>
        public string jsondata { get; set; }

        /// <summary>
        /// Returns the serialized ExecuteNonQuery result, or a failed TigerResult with ErrKey "10".
        /// Exceptions from parsing or execution are logged and converted into that failed result
        /// rather than rethrown.
        /// </summary>
        public string Execute()
        {
            string iResult = "";
            try
            {
                wh_allocate_create_request.all_master topobj = JsonConvert.DeserializeObject<wh_allocate_create_request.all_master>(jsondata);
                // A null body or a missing or empty details array is rejected with code "10011"
                // before any SQL runs, so no sheet number is consumed.
                if (topobj == null || topobj.details == null || topobj.details.Length == 0)
                {
                    Globals.Result.TigerResult<string> result = new Globals.Result.TigerResult<string>(false, "10011");
                    result.ErrKey = "10";
                    return JsonConvert.SerializeObject(result);
                }

                import_data_request idr = new import_data_request();
                idr.serial_no = base.serial_no;
                idr.oper_id = oper_id;
                idr.uuid = base.uuid;
                idr.SetDbHelper();

                // Statements are joined with CRLF into a single script; the sheet-number
                // statements lead so @sheetno is set before the inserts that use it.
                StringBuilder sb = new StringBuilder();
                sb.Append(CreateSheetnoSql());
                sb.Append("\r\n");
                sb.Append(addMaster(topobj));

                // Line numbers start at 1 and follow array order, so the third detail is written
                // with line_no 3.
                int i = 1;
                wh_allocate_create_request.all_detail[] detail = topobj.details;
                for (int j = 0; j < detail.Length; j++)
                {
                    wh_allocate_create_request.all_detail bodyobj = detail[j];
                    sb.Append("\r\n");
                    sb.Append(addDetail(bodyobj, i));
                    i = i + 1;
                }
                sb.Append("\r\n");
                sb.Append("\r\n");

                // The whole script, header and all lines, is sent in one call.
                iResult = (JsonConvert.SerializeObject(DataService.ExecuteNonQuery(dbHelper, sb.ToString())));
            }
            catch (Exception ex)
            {
                // The same exception message is written to the log and returned to the caller.
                Logs.Error("wh_allocate_create_request", ex.Message);
                Globals.Result.TigerResult<string> result_2 = new Globals.Result.TigerResult<string>(false, ex.Message);
                result_2.ErrKey = "10";
                iResult = (JsonConvert.SerializeObject(result_2));
            }
            return iResult;
        }

        /// <summary>
        /// The placeholders are {0} branch_no, {1} branch_no_in, {2} total_amt and {3} oper_id, and
        /// oper_id fills both oper_id and author. total_amt is quoted and also measured by length()
        /// for word_length. string.Format renders a null argument as empty text, so a null
        /// branch_no becomes ''.
        /// </summary>
        private string addMaster(all_master obj)
        {
            var sql = @"INSERT INTO wh_m
                        (
                        sheetno, branch_no, branch_no_in, oper_id, curr_no, h_source_no, h_source_sheetno,
                        h_manual_sheetno, h_manual_date, print_count, m_status, m_type, post_date, rdate, author, total_qty, total_amt, word_length, 
                        auth_status, source_branch_no, source_oper_id, ocupied_flag, where_one, where_two, where_three, where_all, use_unit_no, in_tax_rate, time_stamp, o_site, print_date
                        )
						VALUES
                        (
                         @sheetno,'{0}','{1}','{3}',null,'AL',null,
                         null,current_date,0,'0','IMAS',current_date,now(),'{3}',1,'{2}',length('{2}'),
                         '0',null,null,0,null,null,null,null,null,0,now(),'US',now() 
                        );";
            return string.Format(sql, EscapeSql(obj.branch_no), EscapeSql(obj.branch_no_in), EscapeSql(obj.total_amt), EscapeSql(oper_id));
        }

        /**
         * 新增商品品項
         * */
        private string addDetail(all_detail detail, int line_no)
        {
            // Placeholders {1} to {6} are the decimal fields, written unquoted; {7} is the quoted
            // unit_no and {8} is line_no. For example, qty 2.5 on the second line yields
            // ...,2.5,... and ...,2,now().
            var sql = @"INSERT INTO wh_d
						(
						sheetno, item_no, qty, wa_out_price, wa_in_price, in_price, sale_price, wa_price, unit_no, whc_no,gift_sheetno,gift_item_no, promo_sheetno, promo_item_no, 
                        memo, isfree, gift_qty, gift_ocupied_flag, ra_qty, discount_no, point_no, svip_no, part_no, bsale_memo, is_changed, line_no, time_stamp
						)
						VALUES
						(
                          @sheetno,'{0}',{1},{2},{3},{4},{5},{6},'{7}','',null,null,null,null,
                          null,'0',0,null,0,null,null,null,null,null,null,{8},now()
                        );";
            return string.Format(sql, EscapeSql(detail.item_no), detail.qty,
           detail.wa_out_price,
            detail.wa_in_price,
             detail.in_price,
              detail.sale_price,
               detail.wa_price,
                EscapeSql(detail.unit_no),
                 line_no
                );
        }

        /// <summary>
        /// Backslashes are doubled and single quotes are doubled, so a'b\c becomes a''b\\c. A null
        /// value passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        private string CreateSheetnoSql()
        {
            return @"INSERT INTO sheet_number(job_type,yymmdd,number)
                     SELECT 'AL',DATE_FORMAT(current_date,'%Y%m%d'),1
                     FROM dual
                     WHERE NOT EXISTS(select 1 from sheet_number where job_type ='AL' and yymmdd = DATE_FORMAT(current_date,'%Y%m%d')) LIMIT 1;
                     UPDATE sheet_number SET number=number+1 WHERE job_type='AL' AND yymmdd=DATE_FORMAT(current_date,'%Y%m%d');
                     SELECT number INTO @sheetno FROM sheet_number WHERE job_type='AL' AND yymmdd=DATE_FORMAT(current_date,'%Y%m%d');";
        }


        public string RequestName()
        {
            return "cheout_query_request";
        }

        /// <summary>
        /// Header fields bound from the JSON by property name; amounts arrive as strings and are
        /// inserted as text.
        /// </summary>
        private class all_master
        {
            /// <summary>
            /// NUMBER(4) 門市號<BR>
            /// </summary>
            public string branch_no { get; set; }
            /// <summary>
            /// NUMBER(4) 發出門市號<BR>
            /// </summary>
            public string branch_no_in { get; set; }
            /// <summary>
            /// VARCHAR(10) 調出門市數量(移庫需填)<BR>
            /// </summary>
            public string total_qty { get; set; }
            /// <summary>
            /// NUMBER(4) 總金額<BR>
            /// </summary>
            public string total_amt { get; set; }

            /// <summary>
            /// 所有品項集合
            /// </summary>>
            public all_detail[] details { get; set; }
        }

        /// <summary>
        /// Each entry becomes one wh_d row; the prices are decimals, so any field missing from the
        /// JSON becomes 0.
        /// </summary>
        private class all_detail
        {

            /// <summary>
            /// VARCHAR(10) 商品編號<BR>
            /// </summary>
            public string item_no { get; set; }
            /// <summary>
            /// NUMBER(15, 4) 數量<BR>
            /// </summary>
            public decimal qty { get; set; }

            // <summary>
            /// VARCHAR(6) 調出成本<BR>
            /// </summary>
            public decimal wa_out_price { get; set; }

            // <summary>
            /// VARCHAR(6) 調入成本<BR>
            /// </summary>
            public decimal wa_in_price { get; set; }
            // <summary>
            /// VARCHAR(6) 進貨價<BR>
            /// </summary>
            public decimal in_price { get; set; }
            // <summary>
            /// VARCHAR(6) 售價<BR>
            /// </summary>
            public decimal sale_price { get; set; }
            // <summary>
            /// NUMBER(15, 4) 成本<BR>
            /// </summary>
            public decimal wa_price { get; set; }
            /// <summary>
            /// 單位
            /// </summary>
            public string unit_no { get; set; }

        }
    }
}
