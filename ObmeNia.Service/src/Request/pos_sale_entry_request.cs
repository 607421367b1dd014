/*
 * Imports POS sale orders, either one order given as JSON in sheetdata or a list of orders read
 * from a JSON file in the TransferBox folder, and returns a serialized TigerResult. Both paths run
 * through DataOper. For each order, DataOper assigns a flow number, builds INSERT text for one
 * 收银流水 row per detail and, when there is a payment, one 收银付款流水 row, then executes that order's
 * batch. Flow numbers come from GetFlowNo or by stepping the previous number. dbHelper, oper_id
 * and serial_no are inherited state used throughout.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ObmeNia.Service.InterFace;

using ObmeNia.Service.Models;
using ObmeNia.Service.Utility;
using ObmeNia.Service.Tool;
using System.IO;

using System.Data.SqlClient;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 收银单据录入
    /// </summary>
    public class pos_sale_entry_request : base_request, IRequest
    {
        /// <summary>
        /// 工作表文件名
        /// </summary>
        public string filename { get; set; }

        /// <summary>
        /// 工作表数据
        /// </summary>
        public string sheetdata { get; set; }

        /// <summary>
        ///向服务器提交信息
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            // Runs first because both branches end in queries made through dbHelper.
            SetDbHelper();

            //sheetdata有值的情况下 使用sheetdata
            if (!string.IsNullOrEmpty(sheetdata))
            {
                // The sheetdata payload holds one order; it is wrapped in a one-item list so it
                // takes the same DataOper path as a file of many orders.
                List<PosOrder> posheads = new List<PosOrder>();
                PosOrder obj = JsonConvert.DeserializeObject<PosOrder>(sheetdata);

                posheads.Add(obj);
                Globals.Result.TigerResult<string> res = DataOper(posheads);
                return JsonConvert.SerializeObject(res);
            }
            else
            {
                string excelpath = Utility.Utility.getCurrentPath(serial_no, @"/TransferBox") + @"/";
                // The folder is searched only when filename is a bare name with no directory part;
                // otherwise files stays empty and the 0004 result below is returned. filename also
                // acts as the search pattern, and only files[0] is read.
                string[] files = filename == Path.GetFileName(filename)
                    ? Directory.GetFiles(excelpath, filename)
                    : new string[0];

                if (files.Count() == 0)
                {
                    var res = new Globals.Result.TigerResult<string>(false, "0004");
                    res.ErrKey = "文件不存在！";
                    return JsonConvert.SerializeObject(res);
                }

                List<PosOrder> objs = JsonConvert.DeserializeObject<List<PosOrder>>(File.ReadAllText(files[0]));

                var result = DataOper(objs);
                // The file is moved only when every order succeeded; after a failure it stays in
                // place.
                if (result.Result)
                {
                    //导入成功，就移动文件到导入成功文件夹
                    var file = new FileInfo(files[0]);
                    file.MoveTo(excelpath + @"\AlreadyImportTransferBox" + file.Name.Replace(".xlsx", ".xlsx"));
                }

                return JsonConvert.SerializeObject(result);
            }
        }


        /// <summary>
        /// 操作数据库
        /// </summary>
        /// <param name="objs"></param>
        /// <returns></returns>
        private Globals.Result.TigerResult<string> DataOper(List<PosOrder> objs)
        {
            // Gets each order's flow number, joined by "%;%"; two orders give "P0007%;%P0008".
            string flow_nos = "";
            string flow_no = "";

            foreach (var obj in objs)
            {
                Logs.Error("debug", JsonTools.SerializeObject(obj));

                // An empty VipInfo keeps obj.vip.vip_no in the payment row from throwing.
                if (obj.vip == null)
                {
                    obj.vip = new VipInfo();
                }
                // With prefix P = branch_no + terminal + yyMMdd, the database is queried only for
                // the first order or when P changes (another branch, terminal or day). Otherwise
                // the previous number is stepped: P0007 becomes P0008.
                if (flow_no == "" || !flow_no.StartsWith(obj.branch_no + obj.terminal + DateTime.Now.ToString("yyMMdd")))
                {
                    flow_no = GetFlowNo(obj.branch_no, obj.terminal);
                }
                else
                {
                    string spl = obj.branch_no + obj.terminal + DateTime.Now.ToString("yyMMdd");
                    string sFlow_No = flow_no.Replace(spl, "");
                    sFlow_No = (Convert.ToInt64(sFlow_No) + 1).ToString();
                    flow_no = spl + sFlow_No.PadLeft(4, '0');
                }

                if (flow_nos != "")
                {
                    flow_nos += "%;%";
                }
                flow_nos += flow_no;

                StringBuilder sbSql = new StringBuilder();
                // Line numbers restart at 1 for each order; sale_no is passed as the salesperson.
                int flowID = 1;
                foreach (var detail in obj.details)
                {
                    sbSql.Append(GetsaleflowSql(flowID, flow_no, obj.branch_no, detail.item_no, detail.price, detail.price, detail.order_qty,
                        detail.price * detail.order_qty, "0A", obj.sale_no));
                    flowID++;
                }

                // "1" maps to "01", "weixin" to "02", and anything else, unionpay included, to
                // "0A". No payment row is written when payment is null.
                string pay_way;
                if (obj.payment != null)
                {
                    pay_way = "0A";
                    if (obj.payment.pay_way == "1")
                    {
                        pay_way = "01";
                    }
                    if (obj.payment.pay_way == "weixin")
                    {
                        pay_way = "02";
                    }
                    if (obj.payment.pay_way == "unionpay")
                    {
                        pay_way = "0A";
                    }

                    sbSql.Append(GetpayflowSql("1", flow_no, obj.total_amt, obj.branch_no, pay_way, "0A", "", obj.vip.vip_no, "0", 1.00M, obj.payment.amount, obj.sale_no, obj.payment.buyer, obj.payment.trade_no));
                }

                // Each order's rows run as one batch, one order at a time.
                Globals.Result.TigerResult<int> result = DataService.ExecuteNonQuery(dbHelper, sbSql.ToString());
                if (!result.Result)
                {
                    Logs.Error("SQL", sbSql.ToString());
                    Logs.Error("-1", result.ErrMessage);

                    // Processing stops at the first failing order; batches of earlier orders were
                    // already executed, and their flow numbers are not returned.
                    return new Globals.Result.TigerResult<string>(false, result.ErrMessage) { ErrKey = result.ErrKey };
                }
            }
            return new Globals.Result.TigerResult<string>(flow_nos);
        }

        private string GetFlowNo(string branch_no, string terminal)
        {
            string filter, sqlstr;
            Globals.Result.TigerResult<object> result = null;
            string flow_no; long new_no;

            // The counter is the text after P. If MAX is P0041, the result is P0042. With no
            // match, the result is P0001. PadLeft only pads, so 9999 steps to a five-digit 10000.
            filter = branch_no + terminal + DateTime.Now.ToString("yyMMdd");

            sqlstr = "SELECT MAX (流水号) FROM dbo.收银流水 WHERE 流水号 LIKE @filter";

            result = DataService.ExecuteScalar(dbHelper, sqlstr, new SqlParameter[] { new SqlParameter("@filter", filter + "%") });

            if (!result.Result)
            {
                // Not caught here, so the exception leaves DataOper and Execute.
                throw new Exception(string.Format("{0},{1}", result.ErrKey, result.ErrMessage));
            }

            if (result.Data == null || result.Data.ToString() == "")
            {
                return filter + "0001";
            }

            flow_no = result.Data.ToString();
            flow_no = flow_no.Substring(filter.Length, flow_no.Length - filter.Length);
            new_no = Convert.ToInt64(flow_no) + 1;

            flow_no = new_no.ToString();
            return filter + flow_no.PadLeft(4, '0');
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal: a'b becomes
            // a''b. A null value stays null, and string.Format renders it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        private string GetsaleflowSql(int flow_id,
            string flow_no,
            string branch_no,
            string item_no,
            decimal source_price,
            decimal sale_price,
            decimal sale_qty,
            decimal sale_amt,
            string sale_way,
            string sale_man)
        {
            // An empty sale_no falls back to oper_id.
            if (string.IsNullOrEmpty(sale_man))
            {
                sale_man = oper_id;
            }

            // Placeholder {4} fills both 原价 and 零售价, so both get source_price, and sale_price goes
            // to 销售单价. 促销编号 gets the empty {10}.
            return string.Format(""
            + "INSERT INTO [收银流水](流水号,分店编号,行号,商品编号,"
            +"[原价],零售价,销售单价,销售数量,销售金额,[销售方式],促销编号,[销售员编号])"
            +"VALUES('{1}','{2}',{0},'{3}',{4},{4},{5},{6}, {7},'{8}','{10}','{9}')", flow_id,
            SqlText(flow_no), SqlText(branch_no), SqlText(item_no), source_price, sale_price, sale_qty, sale_amt, SqlText(sale_way), SqlText(sale_man), "");
        }

        private string GetpayflowSql(string flow_id,
            string flow_no,
            decimal sale_amt,
            string branch_no,
            string pay_way,
            string sale_way,
            string card_no,
            string vip_no,
            string coin_no,
            decimal coin_rate,
            decimal pay_amt,
            string sale_man,
            string other1,
            string other2)
        {
            if (string.IsNullOrEmpty(sale_man))
            {
                sale_man = oper_id;
            }

            // 原单号 is branch_no + flow_no, 折扣比例 is empty, and other1/other2 fill 凭证号 and 交易码. The
            // caller passes the payment's buyer and trade_no there.
            return string.Format(""
               + "INSERT INTO [收银付款流水](流水号,行号,销售金额,分店编号, [付款方式], [销售方式], 银行卡号,"
               + "会员卡号,币种, 汇率, 付款金额, [销售员], 折扣比例,凭证号,交易码,原单号) VALUES('{1}',"
               + "{0},{2},'{3}','{4}','{5}','{6}','{7}','{8}',{9},{10},'{11}', '{12}','{13}','{14}','{15}')",
               flow_id, SqlText(flow_no), sale_amt, SqlText(branch_no), SqlText(pay_way), SqlText(sale_way), SqlText(card_no), SqlText(vip_no),
               SqlText(coin_no), coin_rate, pay_amt, SqlText(sale_man), "", SqlText(other1), SqlText(other2), SqlText(branch_no + flow_no));
        }
        /// <summary>
        /// Returns the fixed key "pos_sale_entry" for this request.
        /// </summary>
        public string RequestName()
        {
            return "pos_sale_entry";
        }
    }
}
