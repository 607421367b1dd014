/*
 * Returns a branch's product classes as JSON. It queries dbo.class for rows of that branch whose
 * class_no is at most four characters long and whose invalid flag is not 1. When both dates are
 * given, it also limits the result to the classes of items that Utility.LatelyPurItems returns for
 * that range, together with each item's parent class at the requested grade. A date that fails to
 * parse returns an error object with code 100. The list always begins with a blank-code entry,
 * followed by the rows in class_no order.
 */
using Newtonsoft.Json;
using Globals.Result;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Tiger.DataAccessEx;
using System.Drawing.Printing;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    public class ba_cls_request : base_request,IRequest
    {
        public string start_date { get; set; }
        public string end_date { get; set; }
        /// <summary>
        /// Length of the parent prefix, in pairs of characters, taken from each item's class_no;
        /// grade 1 on class 0102 keeps 01.
        /// </summary>
        public int grade { get; set; }
        public string item_no { get; set; }
        public string search { get; set; }
        public string branch_no { get; set; }
        public string Execute()
        {
            // Argument {0} is the literal 4, which caps class_no length, and branch_no is
            // quote-escaped before it goes into the literal.
            string sql = string.Format("select * from dbo.class where branch_no = '{1}' and len(class_no)<={0} and isnull(invalid,0) <> 1", 4, SqlText(branch_no));
            string filter = string.Empty;

            if (!string.IsNullOrEmpty(start_date) && !string.IsNullOrEmpty(end_date))
            {
                DateTime dt;
                if (!DateTime.TryParse(start_date, out dt))
                {
                    return JsonTools.SerializeObject(new { result = false, code = 100, messages = "开始日期格式有误，请检查。" });
                }
                DateTime dt2;
                if (!DateTime.TryParse(end_date, out dt2))
                {
                    return JsonTools.SerializeObject(new { result = false, code = 100, messages = "结束日期格式有误，请检查。" });
                }

                List<string> codes = new List<string>();
                // The end date is moved to one millisecond before the next midnight, so items from
                // anywhere in the last day are included.
                DataTable items = Utility.Utility.LatelyPurItems(dbHelper, dt, dt2.AddDays(1).AddMilliseconds(-1), "", branch_no, "", true);
                string codeFormat = "'{0}'";
                // Each item adds both its parent prefix and its own code, already quoted, and
                // Contains stops the same code from being added twice.
                foreach (DataRow dr in items.Rows)
                {
                    string itemClass = dr["class_no"].ToString();
                    string parent = string.Format(codeFormat, SqlText(itemClass.Substring(0, grade * 2)));
                    if (!codes.Contains(parent))
                    {
                        codes.Add(parent);
                    }
                    string self = string.Format(codeFormat, SqlText(itemClass));
                    if (!codes.Contains(self))
                    {
                        codes.Add(self);
                    }
                }
                // A single empty literal keeps the IN list from being empty, so the SQL can still
                // be parsed.
                if (codes.Count == 0)
                {
                    codes.Add(string.Format(codeFormat, ""));
                }
                filter = filter + string.Format(" and class_no in ({0})", string.Join(",", codes.ToArray()).TrimEnd(','));
            }

            TigerResult<DataTable> data = DataService.GetDataForSql<DataTable>(dbHelper, sql + filter + " order by class_no");
            if (!data.Result)
            {
                // On a failed query the TigerResult is serialized as it stands, so the caller gets
                // its failure state instead of a list.
                return JsonConvert.SerializeObject(data);
            }

            List<BaClass> list = new List<BaClass>();
            list.Add(new BaClass() { class_no = "", cls_id = 0, class_name = "全部分类" });
            // Rows take cls_id from their zero-based index, so the first row also carries 0, the
            // same as the blank entry.
            for (int i = 0; i < data.Data.Rows.Count; i++)
            {
                DataRow dr = data.Data.Rows[i];
                list.Add(new BaClass()
                {
                    class_no = dr["class_no"] as string,
                    class_name = dr["class_name"] as string,
                    cls_id = i
                });
            }

            return JsonConvert.SerializeObject(new TigerResult<List<BaClass>>(list));
        }



        //作废
        string GetClsforItem()
        {
            string clss = "";
            string sql1 = string.Format("select class_no from dbo.item_cls where cls_id in (select cls_id from "
               + "dbo.class where class_no in (select class_no from dbo.class where len(class_no)=2) "
               + "and cls_type in (select cls_type from dbo.class where class_no in (select class_no from "
               + "dbo.class where len(class_no)=2) and start_date =(select max(start_date) "
               + "from dbo.class where cls_type in(select cls_type from dbo.class "
               + "where class_no in (select class_no from dbo.class where len(class_no)=2)))))"
                + " and item_no='{0}'", SqlText(item_no));

            TigerResult<DataTable> data = DataService.GetDataForSql<DataTable>(dbHelper, sql1);

            if (data.Result)
            {
                foreach (DataRow dr in data.Data.Rows)
                {

                    if (clss != "")
                    {
                        clss = clss + ",";
                    }
                    clss = clss + "'" + dr["class_no"].ToString() + "'";

                }
            }

            return clss;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a SQL string literal; null is passed
        /// through unchanged.
        /// </summary>
        static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public string RequestName()
        {
            // Key that identifies this request type.
            return "ba_cls";
        }
    }

    /// <summary>
    /// One class entry in the serialized list, with fields named as they appear in the JSON.
    /// </summary>
    public class BaClass
    {

        public string class_no { get; set; }
        public int cls_id { get; set; }
        public string class_name { get; set; }
    }
}
