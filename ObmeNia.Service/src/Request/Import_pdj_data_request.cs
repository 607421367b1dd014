/*
 * Takes a JSON sheet from content, fills in defaults on its header, builds one insert statement
 * per detail row into s_sales_temp and runs the joined batch through DataService.ExecuteNonQuery,
 * returning that result as JSON. An empty content or branch_no returns a serialized failure
 * TigerResult before any SQL is built. Every row of one call shares a flow number cut from the
 * current tick count. Quote and Number turn raw strings into SQL literals for the add, update and
 * delete statement builders.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using ObmeNia.Service.InterFace;
using Newtonsoft.Json;
using Globals.Result;
using Globals;
using ObmeNia.Service.Models;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 导入单据明细到临时销售表
    /// </summary>
    public class Import_pdj_data_request : base_request, IRequest
    {
        public string content { get; set; }//表头

        public string Execute()
        {
            if (string.IsNullOrEmpty(content))
            {
                TigerResult<string> err = new TigerResult<string>(false, "error002");
                err.ErrKey = "error003";//返回 异常错误（请检查相关参数）
                return JsonConvert.SerializeObject(err);
            }

            // dbHelper has to be set here, before ExecuteNonQuery uses it further down.
            SetDbHelper();

            SheetInfo head = JsonConvert.DeserializeObject<SheetInfo>(content);//接收一个单据内容

            DateTime now = DateTime.Now;//取系统日期
            // Ticks gives a long digit string, so only its last 10 digits are kept; for example
            // "638400000012345678" becomes "0012345678".
            string m_no = now.Ticks.ToString();
            int len = m_no.Length;
            if (len > 10)
            {
                m_no = m_no.Substring(len - 10, 10);//单号取后10位
            }

            StringBuilder strBuff = new StringBuilder();

            DateTime now2=DateTime.Now;//取系统时间
            // The insert statements stamp their own oper_date in add, not this header field.
            head.oper_date = now2.ToString("yyyy-MM-dd");

            if (string.IsNullOrEmpty(head.branch_no))//分店编号
            {
                TigerResult<string> err = new TigerResult<string>(false, "error002");
                err.ErrKey = "error003";//返回 异常错误（请检查相关参数）
                return JsonConvert.SerializeObject(err);
            }

            if (string.IsNullOrEmpty(head.oper_id))//当操作人为空时使用当前操作员
            {
                // oper_id here comes from the base request.
                head.oper_id = oper_id;
            }

            if (string.IsNullOrEmpty(head.valid_date))
            {
                // For example, a sheet imported on the 3rd with no valid_date gets the 10th.
                head.valid_date = DateTime.Now.AddDays(7).ToString("yyyy-MM-dd");//交货日期赋值
            }

            if (string.IsNullOrEmpty(head.work_date))
            {
                head.work_date = DateTime.Now.ToString("yyyy-MM-dd");//日期赋值
            }

            if (!string.IsNullOrEmpty(head.cust_no))//客户编号不为空时
            {
                head.supcust_no = head.cust_no;//往来单位编号取客户编号
            }

            // When both cust_no and sup_no are given, sup_no wins because it is assigned last.
            if (!string.IsNullOrEmpty(head.sup_no))//供应商编号不为空时
            {
                head.supcust_no = head.sup_no;//往来单位编号取供应商编号
            }

            #region M_SHEET
            int line_no = 1;
            SheetDetail[] objSheetDetail = head.Details;
            SheetDetail objSheetDetailTemp;
            // Details must be non-null; an empty array leaves strBuff empty.
            for (int i = 0; i < objSheetDetail.Length; i++)
            {
                objSheetDetailTemp = objSheetDetail[i];

                // line_no is stored on the detail object only; add does not receive it.
                objSheetDetailTemp.line_no = line_no.ToString();//明细行序号

                // Each row uses the shared m_no plus the header's branch_no and terminal, with
                // only item, quantity, price and remark taken from the row.
                strBuff.Append(add(
                    m_no,//单号，
                    objSheetDetailTemp.item_no,//商品编号
                    head.branch_no,//分店编号
                    head.terminal,//终端号
                    objSheetDetailTemp.real_qty,//数量
                    objSheetDetailTemp.sale_price,//单价
                    objSheetDetailTemp.other1//备注
                        ));
            }

            try
            {
                // The ExecuteNonQuery result object is serialized as it is.
                string data1 = JsonConvert.SerializeObject(DataService.ExecuteNonQuery(dbHelper, strBuff.ToString()));
                return data1;
            }
            catch (Exception error1)
            {
                // Exceptions from the database call reach the caller instead of becoming a failure
                // TigerResult.
                throw error1;
            }
            #endregion
        }

        public string RequestName()
        {
            return "import_pdj_data";
        }

        /// <summary>
        /// 新增sql语句
        /// </summary>
        /// <param name="flow_no"></param>
        /// <param name="item_no"></param>
        /// <param name="branch_no"></param>
        /// <param name="machine_no"></param>
        /// <param name="qty1"></param>
        /// <param name="price1"></param>
        /// <param name="remark1"></param>
        /// <returns></returns>
        private string add(string flow_no, string item_no, string branch_no, string machine_no, string qty1, string price1, string remark1)
        {

            // Text values sit inside single quotes after Quote doubles any quote in them, so a
            // remark of O'Neil is written as 'O''Neil'. Quantity and price go in unquoted through
            // Number, so a non-numeric value becomes NULL.
            return string.Format(@"insert into s_sales_temp (item_no ,branch_no ,qty1,sale_price,remark1,machine_no
                                   ,flow_no ,oper_date)

                                        VALUES( '{0}','{1}'
                                         ,{2},{3},'{4}','{5}'
                                       ,'{6}','{7}')",
                                             Quote(item_no), //物料编号，
                                             Quote(branch_no), //分店编号，
                                             Number(qty1),    //数量，
                                             Number(price1),  //价格，
                                             Quote(remark1), //备注，
                                             Quote(machine_no), //工站号

                                             Quote(flow_no),//单号，
                                             DateTime.Now.ToString("yyyy-MM-dd") //操作日期

                                        );

        }
        /// <summary>
        /// 更新sql语句
        /// </summary>
        /// <param name="flow_no"></param>
        /// <param name="item_no"></param>
        /// <param name="branch_no"></param>
        /// <param name="machine_no"></param>
        /// <param name="qty1"></param>
        /// <param name="price1"></param>
        /// <param name="remark1"></param>
        /// <returns></returns>
        private string update(string flow_no, string item_no, string branch_no, string machine_no, string qty1, string price1, string remark1)
        {
            // Numbered placeholders follow the argument order: {0} to {3} are the four key columns
            // in the where clause and {4} to {6} the new values.
            return string.Format(@" update S_SALES_TEMP set qty1={4},sale_price={5}
                                     ,remark1='{6}'
                                where flow_no='{0}' and item_no='{1}'
                                   and branch_no='{2}' and machine_no='{3}'",
                        Quote(flow_no),//单号
                        Quote(item_no),//物料编号
                        Quote(branch_no),//分店编号
                        Quote(machine_no),//工站号
                        Number(qty1),//数量
                        Number(price1),//价格
                        Quote(remark1)//备注
                        );
        }

        /// <summary>
        /// 删除sql语句
        /// </summary>
        private string delete(string flow_no, string item_no, string branch_no, string machine_no)
        {
            // Rows are matched on the same four key columns that update uses.
            return string.Format(@"
                        delete S_SALES_TEMP 
                        where flow_no='{0}' and item_no='{1}'
                               and branch_no='{2}' and machine_no='{3}'",
                         Quote(flow_no),
                         Quote(item_no),
                         Quote(branch_no),
                         Quote(machine_no)
                        );
        }

        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        private static string Quote(string value)
        {
            // A null value stays null, which string.Format prints as nothing, so the statement
            // gets an empty '' literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 数值型sql值，非数值时为NULL
        /// </summary>
        private static string Number(string value)
        {
            decimal d;
            // Parsing uses the invariant culture with NumberStyles.Number, so "1,234.50" is read
            // as 1234.50 and written back as "1234.50", while null, empty or "abc" fail.
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
            {
                return d.ToString(CultureInfo.InvariantCulture);
            }
            return "NULL";
        }
    }
}
