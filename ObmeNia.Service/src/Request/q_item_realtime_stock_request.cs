/*
 * Builds and runs a SQL query that reports per-branch stock by root barcode, optionally narrowed
 * to one item or a list of items. Execute reads the public properties, assembles an item filter
 * and SQL text, and runs the query through DataService with the inherited dbHelper. It returns the
 * resulting table as JSON, or an error message if the query throws.
 */
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Request;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Text;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// q_item_realtime_stock_request
    /// </summary>
    public class q_item_realtime_stock_request : base_request, IRequest
    {
        /// <summary>
        /// Read only when query_type is "PIECE".
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }

        public string barcode { get; set; }

        /// <summary>
        /// Comma-separated item numbers read when query_type is "BATCH".
        /// </summary>
        public string search { get; set; }

        /// <summary>
        /// Compared case-sensitively with "PIECE" and "BATCH". Any other value, including null,
        /// leaves the filter empty, so no item-number condition is added.
        /// </summary>
        public string query_type { get; set; }

        /// <summary>
        /// 执行
        /// </summary>
        /// <returns></returns>
        public string Execute()
        {
            string r;
            string sql;
            string tempItemNo = "";
            string itemNoList = "";
            string filter = "";

            // The property itself is overwritten with "NO_BRANCH", so later reads of branch_no see
            // that placeholder.
            if (string.IsNullOrEmpty(branch_no))
            {
                branch_no = "NO_BRANCH";
            }

            if ("PIECE".Equals(query_type))
            {
                tempItemNo = item_no;
                filter = string.Format("and i.item_no = '{0}'", EscapeSql(tempItemNo));
            }
            else if ("BATCH".Equals(query_type))
            {
                StringBuilder sbItemNo = new StringBuilder();

                sbItemNo.Append("(");

                // Duplicates are removed before trimming, e.g. "A1, B2,A1" yields ('A1','B2'), but
                // "A1, A1" yields ('A1','A1') because " A1" differs from "A1" until trimmed.
                foreach (string no in search.Split(',').Distinct())
                {
                    sbItemNo.AppendFormat("'{0}',", EscapeSql(no.Trim()));
                }

                // TrimEnd drops the comma left after the last entry before the closing parenthesis
                // is added.
                itemNoList = sbItemNo.ToString().TrimEnd(',') + ")";
                filter = "and i.item_no in " + itemNoList;
            }

            // The inner query numbers rows per root barcode and branch by stock_qty descending,
            // and the outer query keeps only row 1. sale_stock is the branch quantity minus the
            // safety stock. {0} is the item filter and {1} is the escaped branch.
            sql = string.Format(@"
SELECT  sum(stock_qty) as stock_qty,branch_no,root_barcode,(branch_qty - safety_stock) as sale_stock 
  FROM 
	(
		SELECT branch_no,s.root_barcode,branch_qty,stock_qty,
		  i.item_no,i.color_no,i.size_no,bc.safety_stock,s.size_group,row_number() over(partition by s.root_barcode,branch_no order by stock_qty desc) as id
		  FROM items i
			 join suppliers sp on (i.supplier_no = sp.supplier_no)
			 left join (
						  select s.company_no,branch_no,s.barcode as root_barcode,sum(stock) as branch_qty
						  from stock s with(nolock) 
							  join items i with(nolock) on (s.item_no = i.item_no)
							  join branch_conf bc with(nolock) on (s.company_no = bc.company_no and s.branch_no = bc.branch_no)
						  where bc.smart_mrp in ('2','4')  
						   --and o_type in ('O','E','S','V') and o_mode = 'D' --配送门店
						  and branch_no =  '{1}'
						  group by  s.company_no,branch_no,s.barcode
					   ) st on (i.item_no=st.root_barcode)
			 left join 
			   (
				  select s.company_no,s.item_no,s.root_barcode,s.size_group
				  from q_item_shop_grid_new s
				  where s.branch_no='A'
			   ) s on (i.item_no=s.item_no)
			 left join branch_conf bc on  ('{3}'=bc.company_no and '{1}'=bc.branch_no)
		 where 
		  i.color_no<>'' 
		  and i.size_no<>'' 
		  and i.item_type in ('G', 'U') 
		  and ((i.status in ('A', 'B', 'E') and (exists(select * from stock where source = 'BIL' and company_no = '{3}' and item_no = i.item_no and stock > 0) or bc.smart_mrp_type='1')) or stock_qty > 0)

		  {0}
	) t
  where id = 1
  group by branch_no,root_barcode,branch_qty,safety_stock
 ", filter, EscapeSql(branch_no), EscapeSql(tempItemNo), "");

            try
            {
                r = JsonConvert.SerializeObject(DataService.GetDataForSql<DataTable>(dbHelper, sql));
            }
            catch (Exception e)
            {
                // Callers receive a string in both cases, so they must tell JSON apart from this
                // message with its trailing comma.
                Logs.Error("Q_ITEM_REALTIME_STOUCK", e.Message);
                r = string.Format("获取实时库存失败,原因:{0}", e.Message) + ",";
            }

            return r;
        }

        /// <summary>
        /// 获取请求名
        /// </summary>
        /// <returns></returns>
        public string RequestName()
        {
            return "q_item_realtime_stock_request";
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted SQL literal. A null value is
        /// returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
