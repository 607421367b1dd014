/*
 * Builds and runs one SQL Server batch over applyWaresSum for a filtered, paged summary of applied
 * wares, per-item detail rows and a total row count, then returns the summary as
 * TigerResult<List<ApplySum>> with each item's detail rows attached. Filter properties are read by
 * both getdata and GetDetailSql, so both queries use the same branch, supplier, class, brand,
 * search, date and operator conditions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Globals.Result;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;
using ObmeNia.Service.Utility;
using Tiger.DataAccessEx;
using Tiger.DataAccessEx.Common;

namespace ObmeNia.Service.Request
{
    /// <summary>
    /// 明细汇总表
    /// </summary>
    public class q_apply_sum_query_request : base_achieve_request,IRequest
    {
        /// <summary>
        /// 分店号,0为总店
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 名称简拼或编码或条码或型号或批号
        /// </summary>
        public string search { get; set; }
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string sup_no { get; set; }

        /// <summary>
        /// 商品类别
        /// </summary>
        public string class_no { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string brand_no { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string start_date { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string end_date { get; set; }
        
        /// <summary>
        /// Runs getdata and serializes its whole TigerResult, success or failure, to JSON.
        /// </summary>
        public string Execute() => JsonConvert.SerializeObject(getdata());

        /// <summary>
        /// 根据参数,返回明细汇总表数据
        /// </summary>
        public TigerResult<List<ApplySum>> getdata()
        {
            try
            {
                // Adds the tick count to a string, so the key is two tick values joined as text;
                // it is placed between each pair of statements in the batch below.
                string key = DateTime.Now.Ticks + DateTime.Now.Ticks.ToString();
                #region  1,查找汇总数据

                const string table = "applyWaresSum";
                const string columns = "step,item_no,name,spec,color,size,oper,prt_price,price,number,amount,id,detailid";
                const string orderby = "s,item_no ";
                const string groupby = "";

                // Starts with 1=1 so every optional filter can be appended as " and ...", whether
                // or not a filter before it was added.
                string strwhere = $" 1=1 ";
                if (!string.IsNullOrEmpty(branch_no)) { strwhere += $" and branch_no='{EscapeSql(branch_no)}' "; }
                if (!string.IsNullOrEmpty(sup_no)) { strwhere += $" and sup_no='{EscapeSql(sup_no)}' "; }
                if (!string.IsNullOrEmpty(class_no)) { strwhere += $" and class_no='{EscapeSql(class_no)}' "; }
                if (!string.IsNullOrEmpty(brand_no)) { strwhere += $" and brand_no='{EscapeSql(brand_no)}' "; }
                if (!string.IsNullOrEmpty(search))//简拼或编码等
                {
                    // One search term is matched anywhere within any of six columns; for example
                    // "ab" matches item_no "XAB1" or name "cab", subject to the column collation.
                    strwhere += $" and (sj like '%{EscapeSql(search)}%' or item_no like '%{EscapeSql(search)}%' or barcode like '%{EscapeSql(search)}%' or model like '%{EscapeSql(search)}%' or batch_no like '%{EscapeSql(search)}%' or name like '%{EscapeSql(search)}%') ";
                }

                // Dates are compared as quoted text against cdate; with only start_date set, the
                // range is open at the end.
                if (!string.IsNullOrEmpty(start_date)) { strwhere += $" and cdate>='{EscapeSql(start_date)}'"; }
                if (!string.IsNullOrEmpty(end_date)) { strwhere += $" and cdate<='{EscapeSql(end_date)}'"; }
                if (!string.IsNullOrEmpty(oper_id)) { strwhere += $" and oper_id='{EscapeSql(oper_id)}' "; }

                // Kept as a separate condition from strwhere; a row with number 5 and rejectqty 5
                // is dropped, while number 5 with rejectqty null counts as 5 > 0 and is kept.
                string strwhere1 = $"  ({table} .number-isnull({table} .rejectqty,0))>0  ";//只查询审核结果正常的并且是,申请数量大于已出库数量的

                List<DbParameter> dbParameters = new List<DbParameter>();
                // The paged summary statement comes first, so its rows arrive as Tables[0];
                // dbParameters is filled by SqlTextSelect and passed with the whole batch.
                string sql = new SqlTextSelect(DatabaseType.Sqlserver, table,strwhere,orderby,groupby,strwhere1,columns.Split('&'),pageSize,page).ToString(out dbParameters);
                //2,返回详情

                sql += ";" + key;
                // The detail statement is second in the batch and becomes Tables[1].
                sql += ";" + GetDetailSql(table);

                //3,返回统计汇总

                sql += ";" + key;
                // The count statement uses both condition strings joined with " and ", so the
                // total matches the rows the paged query filters.
                sql += ";" + Utility.Utility.GetCountSql(table,strwhere + " and " + strwhere1,orderby,pageSize);

                TigerResult<DataSet> resultSet = DataService.ExecuteDataSet(dbHelper,sql, dbParameters.ToArray());
                if (!resultSet.Result)
                    return new TigerResult<List<ApplySum>>(false, resultSet.ErrMessage) { ErrKey = resultSet.ErrKey };
                // Tables go through JSON to map columns onto ApplySum and ApplySumDetaill
                // properties by name.
                var resultString = JsonConvert.SerializeObject(resultSet.Data.Tables[0]);
                var detailString = JsonConvert.SerializeObject(resultSet.Data.Tables[1]);

                List<ApplySum> models = JsonConvert.DeserializeObject<List<ApplySum>>(resultString);
                List<ApplySumDetaill> detaills= JsonConvert.DeserializeObject<List<ApplySumDetaill>>(detailString);

                //#detailString   返回 仓库的明细数据

                if (detaills != null)
                {
                    foreach (var item in models)
                    {
                        // Details are matched on item_no only; an item with no matching detail
                        // rows gets an empty array.
                        item.ApplySumDetaills = detaills.Where(a => a.item_no == item.item_no).ToArray();
                    }
                }

                #endregion

                #region   4.返回查询汇总数据

                // Falls back to the number of rows on this page when the batch returned no count
                // table.
                totalCount = models.Count();

                if (resultSet.Data.Tables.Count > 2)
                {
                    // Reads the first row of the third result set; the cast requires totalCount to
                    // come back as an int.
                    totalCount = (int)resultSet.Data.Tables[2].Rows[0]["totalCount"];
                }
                #endregion

                return new TigerResult<List<ApplySum>>(models) { Total = Utility.Utility.GetTotal(page, pageSize, totalCount) };
            }
            catch (Exception e)
            {
                Logs.Error("purApply", e.Message);
                // Any exception, including one from the casts or deserialization above, becomes a
                // failed result with a fixed ErrKey, and the message is logged under the request
                // name.
                return new TigerResult<List<ApplySum>>(false, e.Message) { ErrKey = "failed_try_again_later" };
            }
        }

        /// <summary>
        /// 得到详情Sql,
        /// </summary>
        private string GetDetailSql(string tb)
        {
            #region    获取详情的的通用查询语句

            // Missing dates become 1900-1-1 and 2900-1-1 so the cdate range always applies. Only
            // rows with status '1' and number > 0 are read. prt_price is a price average weighted
            // by number minus returnqty. For example, rows (price 10, number 3, returnqty 1) and
            // (price 20, number 2, returnqty 0) give (10×2 + 20×2)/(2 + 2) = 15. nullif makes it
            // null when the net quantity sums to zero. rejectqty comes from the first row with the
            // same order_no, id and detailid, or 0 if there is none.
            string sqlDetaill = string.Format("select id,item_no,batch_no,isnull((select top 1 rejectqty from {3} dept  where dept.order_no=master.order_no and dept.id=master.id and detailid=master.detailid ) ,0)  rejectqty,sum(number) as number,sum(price*(number-master.returnqty))/nullif(sum(number-master.returnqty),0) as prt_price,store from {3} master  where  status='1'  and number>0  and cdate>='{0}' and cdate<='{1}' {2} ",
                string.IsNullOrEmpty(start_date) ? "1900-1-1" : EscapeSql(start_date),
                string.IsNullOrEmpty(end_date) ? "2900-1-1" : EscapeSql(end_date),
                string.IsNullOrEmpty(oper_id) ? "" : $" and oper_id='{EscapeSql(oper_id)}' ",
                tb);

            #endregion

            #region   得到搜索条件
            if (!string.IsNullOrEmpty(branch_no))
            {
                sqlDetaill += $" and branch_no='{EscapeSql(branch_no)}' ";//源数据的搜索条件一样
            }
            if (!string.IsNullOrEmpty(sup_no))
            {
                sqlDetaill += $" and sup_no='{EscapeSql(sup_no)}' ";
            }
            if (!string.IsNullOrEmpty(class_no))
            {
                sqlDetaill += $" and class_no='{EscapeSql(class_no)}' ";
            }
            if (!string.IsNullOrEmpty(brand_no))
            {
                sqlDetaill += $" and brand_no='{EscapeSql(brand_no)}' ";
            }
            if (!string.IsNullOrEmpty(search))//简拼或编码等
            {
                sqlDetaill += $" and (sj like '%{EscapeSql(search)}%' or item_no like '%{EscapeSql(search)}%' or barcode like '%{EscapeSql(search)}%' or model like '%{EscapeSql(search)}%' or batch_no like '%{EscapeSql(search)}%' or name like '%{EscapeSql(search)}%') ";
            }
            #endregion

            // The group by is appended after all filters, so any new condition must be added above
            // this line.
            sqlDetaill += " group by id,item_no ";

            return sqlDetaill;
        }

        /// <summary>
        /// 转义单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal; a null value
            // returns null.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// 请求的接口名(请求名)
        /// </summary>
        /// <returns>请求名</returns>
        public string RequestName()
        {
            // Also used as the log category in getdata's error path.
            return "purApply";
        }
    }
}
