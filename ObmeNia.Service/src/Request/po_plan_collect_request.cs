/*
 * Returns one page of purchase-plan summary rows as JSON, each row carrying the item rows that
 * share its class_no. Execute first overwrites start_date and end_date with a fixed three-day
 * window; every later query reads those two fields, so getTimeInterval must run first. On page 1
 * it also runs the summary-generation procedure before reading. The main where clause combines the
 * date range, optional search text, and the class and branch/department filters built from the
 * operator's access rows. Any exception becomes a failed TigerResult with ErrKey "internetError".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class po_plan_collect_request : base_achieve_request, IRequest
    {
        /// <summary>
        /// 开始日期
        /// </summary>
        public string start_date { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string end_date { get; set; }
        /// <summary>
        /// 搜索
        /// </summary>
        public string search { get; set; }

        public string Execute()
        {
            string sql = "";
            string prearrange_spec = "";
            string item_name = "";
            List<Models.PoPlanCollect> datas = new List<Models.PoPlanCollect>();

            // Must precede createPoPlan, the where clause and GetItms, because all of them use the
            // dates it sets here.
            getTimeInterval();

            // Only the first page regenerates the summary data, so later pages page through what
            // that run produced.
            if (page == 1)
            {
                createPoPlan();
            }

            sql = string.Format("where a.input_date between '{0}' and '{1}'", start_date, end_date);
            if (!string.IsNullOrEmpty(search))
            {
                // The search text has its single quotes doubled by sqlText and is matched as a
                // substring of order number, lot number, item code or item name.
                sql += string.Format(" and (a.pur_order_no like '%{0}%' or c.lot_no like '%{0}%' or "
                    + "it.item_code like '%{0}%' or it.item_name like '%{0}%') ", sqlText(search));
            }

            sql += getClassWhere();
            sql += getBranchWhere();

            // Split on '&' into three strings and passed to GetDataForSql along with the item_name
            // and prearrange_spec column names.
            string key_words = "ISO9001&QA_NAME&TS16949";
            item_name = "item_name";
            prearrange_spec = "prearrange_spec";

            try
            {
                Globals.Result.TigerResult<List<Models.PoPlanCollect>> result =
                    DataService.GetDataForSql<List<Models.PoPlanCollect>>(dbHelper, "tp_buypoplanqrcode_SEL", sql, prearrange_spec, "", item_name,
                    key_words.Split('&'), pageSize, page);
                datas = result.Data;

                // The page's class_no values are trimmed and comma-joined. For example, rows "K1 "
                // and "K2" give "K1,K2", which is quoted into the procedure call passed to GetItms
                // as cls_where.
                string class_nos = string.Empty;
                List<string> class_list = new List<string>();
                foreach (Models.PoPlanCollect model in datas)
                {
                    class_list.Add(string.Format("{0}", model.class_no.Trim()));
                }
                class_nos = string.Join(",", class_list.ToArray()).TrimEnd(',');
                List<Models.PoPlanCollectItem> items = GetItms(string.Format("tp_poplan_class_no_list_SEL '{0}'", class_nos));
                // When no items come back, each row's Items is left as it was. Otherwise each row
                // gets only the items whose trimmed class_no equals its own, possibly an empty
                // array.
                if (items.Count > 0)
                {
                    foreach (var i in datas)
                    {
                        i.Items = items.Where(a=>a.class_no.Trim()==i.class_no.Trim()).ToArray();
                    }
                }
                // datas is result.Data, so the Items attached above are part of what gets
                // serialized.
                return Newtonsoft.Json.JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                Tool.Logs.Error("qimu_poplanC获取数据失败", ex.Message);
                Globals.Result.TigerResult<string> result_err = new Globals.Result.TigerResult<string>(false, ex.Message);
                result_err.ErrKey = "internetError";
                return Newtonsoft.Json.JsonConvert.SerializeObject(result_err);
            }
        }

        /// <summary>
        /// 根据品名规格获取物料列表
        /// </summary>
        private List<Models.PoPlanCollectItem> GetItms(string cls_where)
        {
            // The dates, oper_id and search are sent as parameters. The class list arrives as a
            // prebuilt text fragment in cls_where.
            List<System.Data.Common.DbParameter> sqlParameter = new List<System.Data.Common.DbParameter>();
            sqlParameter.Add(Utility.Utility.CreateDbParameter("start_date", start_date));
            sqlParameter.Add(Utility.Utility.CreateDbParameter("end_date", end_date));
            sqlParameter.Add(Utility.Utility.CreateDbParameter("oper_id", oper_id));
            sqlParameter.Add(Utility.Utility.CreateDbParameter("cls_where", cls_where));
            sqlParameter.Add(Utility.Utility.CreateDbParameter("search", search));
            Globals.Result.TigerResult<System.Data.DataSet> ds =
                DataService.ExecuteProcedureDataSet(dbHelper, "tp_buypoplanqrcode_list_SEL", sqlParameter.ToArray());
            if (ds.Result)
            {
                System.Data.DataSet ds_r = ds.Data;//返回dataset
                // Table 0 holds class/spec rows and table 1 holds the item rows that are returned.
                // An added prearrange_spec column on table 1 is filled from table 0.
                System.Data.DataTable db_class = ds_r.Tables[0];
                System.Data.DataTable db_it = ds_r.Tables[1];
                db_it.Columns.Add("prearrange_spec", Type.GetType("System.String"));
                foreach (System.Data.DataRow db_it_r in db_it.Rows)
                {
                    string prs = "";
                    string item_name_no = db_it_r["plan_item_name_no"].ToString();
                    string class_no = db_it_r["class_no"].ToString();
                    // Collects the prearrange_spec of every class row matching both
                    // plan_item_name_no and class_no, comma-separated in table order. For example,
                    // specs "A" and "B" give "A,B", and no match gives "".
                    foreach (System.Data.DataRow db_class_r in db_class.Select("plan_item_name_no='" + item_name_no + "' and class_no='" + class_no + "'"))
                    {
                        if (prs != "")
                        {
                            prs += ",";
                        }
                        prs += db_class_r["prearrange_spec"].ToString();
                    }
                    db_it_r["prearrange_spec"] = prs;
                }
                // The JSON round trip maps DataTable columns onto PoPlanCollectItem properties by
                // name.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Models.PoPlanCollectItem>>
                    (Newtonsoft.Json.JsonConvert.SerializeObject(db_it));
            }
            else
            {
                // A failed procedure call yields an empty list, which Execute treats as "attach
                // nothing".
                return new List<Models.PoPlanCollectItem>();
            }
        }

        /// <summary>
        /// 获取子账套where
        /// </summary>
        /// <returns></returns>
        private string getBranchWhere()
        {
            // Each returned tablename is sorted by length. Two characters adds it to a branch
            // list, four characters adds it to a department list, and any other length is ignored.
            string sql = string.Format("exec Auth_GetUserDetpID '{0}'", sqlText(oper_id));
            Globals.Result.TigerResult<System.Data.DataTable> c =
                DataService.GetDataForSql<System.Data.DataTable>(dbHelper, sql);
            string branch_where = "";
            string detp_where = "";
            string where = "";
            if (!c.Result)
            {
                return "";
            }

            System.Data.DataTable dt = c.Data;
            foreach (System.Data.DataRow r in dt.Rows)
            {
                string tb = r["tablename"].ToString();
                if (tb.Length == 2)
                {
                    if (branch_where == "")
                    {
                        // Values are inserted unquoted, unlike in getClassWhere.
                        branch_where = "a.branch_id in (" + tb;
                    }
                    else
                    {
                        branch_where += "," + tb;
                    }
                }
                else if (tb.Length == 4)
                {
                    if (detp_where == "")
                    {
                        detp_where = "c.detp_id in (" + tb;
                    }
                    else
                    {
                        detp_where += "," + tb;
                    }
                }
            }

            // The two lists are OR-ed. For example, "01" and "0102" give " and (a.branch_id in
            // (01) or c.detp_id in (0102))". A failed call or no usable rows adds no restriction.
            if (branch_where != "")
            {
                where = branch_where + ")";
            }
            if (detp_where != "")
            {
                where += (where != "" ? " or " : "") + detp_where + ")";
            }
            if (where != "")
            {
                return " and (" + where + ")";
            }
            return "";
        }

        /// <summary>
        /// 获取班期where
        /// </summary>
        /// <returns></returns>
        private string getClassWhere()
        {
            string sql = "exec Auth_JXC_GetUserAccessClass '" + sqlText(oper_id) + "'";
            Globals.Result.TigerResult<System.Data.DataTable> c =
                DataService.GetDataForSql<System.Data.DataTable>(dbHelper, sql);
            string source_where = string.Empty;
            string author_where = string.Empty;
            string class_where = string.Empty;
            string where = "";

            if (!c.Result)
            {
                return "";
            }

            System.Data.DataTable dt = c.Data;
            foreach (System.Data.DataRow r in dt.Rows)
            {
                string class_code = r["HC_FW_CODE"].ToString();
                // Length 2 means class_source, length 4 means qo_author_user, and every other
                // length, including empty, is treated as a class_no. Values are single-quoted.
                if (class_code.Length == 2)
                {
                    if (source_where == "")
                    {
                        source_where = "c.class_source in ('" + class_code + "'";
                    }
                    else
                    {
                        source_where += ",'" + class_code + "'";
                    }
                }
                else if (class_code.Length == 4)
                {
                    if (author_where == "")
                    {
                        author_where = "c.qo_author_user in ('" + class_code + "'";
                    }
                    else
                    {
                        author_where += ",'" + class_code + "'";
                    }
                }
                else
                {
                    if (class_where == "")
                    {
                        class_where = "a.class_no in ('" + class_code + "'";
                    }
                    else
                    {
                        class_where += ",'" + class_code + "'";
                    }
                }
            }

            // The lists are OR-ed in a fixed order. For example, "AB", "1234" and "C001X" give "
            // and (c.class_source in ('AB') or c.qo_author_user in ('1234') or a.class_no in
            // ('C001X'))".
            if (source_where != "")
            {
                where = source_where + ")";
            }
            if (author_where != "")
            {
                if (where != "")
                {
                    where += " or ";
                }
                where += author_where + ")";
            }
            if (class_where != "")
            {
                if (where != "")
                {
                    where += " or ";
                }
                where += class_where + ")";
            }
            if (where != "")
            {
                return " and (" + where + ")";
            }
            return "";
        }

        /// <summary>
        /// 生成采购计划汇总数据
        /// </summary>
        private void createPoPlan()
        {
            List<System.Data.Common.DbParameter> sqlParameter = new List<System.Data.Common.DbParameter>();
            sqlParameter.Add(Utility.Utility.CreateDbParameter("start_date", start_date));
            sqlParameter.Add(Utility.Utility.CreateDbParameter("end_date", end_date));
            sqlParameter.Add(Utility.Utility.CreateDbParameter("oper_id", oper_id));
            // The returned DataSet and its success flag are ignored, so a failure here does not
            // stop Execute.
            DataService.ExecuteProcedureDataSet(dbHelper, "tp_buypoplanqrcode_create", sqlParameter.ToArray());
        }

        /// <summary>
        /// 获取开始结束日期
        /// </summary>
        private void getTimeInterval()
        {
            DateTime nowTime = DateTime.Now;
            // start_date is three days before today at 00:00:00 and end_date is today at 23:59:59.
            // Running on the 10th, for instance, gives the 7th 00:00:00 to the 10th 23:59:59. Any
            // values supplied by the caller are discarded.
            nowTime = nowTime.AddDays(-3);
            start_date = nowTime.ToString("yyyy-MM-dd") + " 00:00:00";
            nowTime = DateTime.Now;
            end_date = nowTime.ToString("yyyy-MM-dd") + " 23:59:59";
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string sqlText(string value)
        {
            // Null passes through unchanged, and each ' becomes ''.
            return value == null ? null : value.Replace("'", "''");
        }

        public string RequestName()
        {
            // A fixed name identifying this request type.
            return "schqrcodeCG";
        }
    }
}
