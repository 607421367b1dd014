/*
 * Applies an edit to one product record: Execute deserializes the JSON in content into an
 * ItemCreate and calls update to build a single batch of SQL text, then runs that batch through
 * DataService.ExecuteNonQuery and returns the result serialized as JSON. The batch updates BaItem
 * with only the fields that carry a value. When branch_no is anything other than "00000000" and at
 * least one of the four prices is set, the batch also adds StoBranchItem statements for that
 * branch. Every string value goes through SqlText before it is spliced into the statement text.
 */
using System;
using System.Linq;
using System.Text;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Utility;
using Newtonsoft.Json;
using Globals.Result;
using ObmeNia.Service.Models;
namespace ObmeNia.Service.Request
{
    /// <summary>
    /// Request handler named "ba_item_edit"; content and branch_no must be set before Execute is
    /// called, and dbHelper and oper_id come from base_request.
    /// </summary>
    public class ba_item_edit_request : base_request, IRequest
    {
        /// <summary>
        /// JSON text for an ItemCreate; any field left empty or out of range is skipped by update
        /// rather than cleared in the database.
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// The value "00000000" leaves out every StoBranchItem statement, so only BaItem is
        /// changed; any other value also writes the prices for that branch.
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// Returns JSON in both cases: a TigerResult with ErrKey "E710097" when the barcode check
        /// fails, otherwise whatever DataService.ExecuteNonQuery returns for the generated batch.
        /// </summary>
        public string Execute()
        {
            ItemCreate obj;
            string sql;
            // Newtonsoft throws on malformed JSON, and the exception propagates out of Execute
            // without being wrapped in a result.
            obj = JsonConvert.DeserializeObject<ItemCreate>(content);
            if (validataBarcode(obj.item_no, obj.item_subno) == false)
            {
                TigerResult<string> result = new TigerResult<string>(false, "条码有重复");
                result.ErrKey = "E710097";
                return JsonConvert.SerializeObject(result);
            }
            // The SQL batch is built after the barcode check, so a rejected request never reaches
            // the database.
            sql = update(obj);
            return JsonConvert.SerializeObject(DataService.ExecuteNonQuery(dbHelper, sql));
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, which string.Format then renders as nothing.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Builds the whole batch as one string: the BaItem update (or "" when no field qualifies),
        /// a space, the branch statements (or ""), and a trailing space.
        /// </summary>
        private string update(ItemCreate obj)
        {
            // temp1 gathers the SET assignments for BaItem; temp2 gathers the price assignments
            // for StoBranchItem.
            StringBuilder temp1 = new StringBuilder();
            StringBuilder temp2 = new StringBuilder();
            string sql = "";
            string branchSql = "";
            if (!string.IsNullOrEmpty(obj.item_name))
            {
                // Each block adds a comma only when something is already present, so the first
                // assignment has no leading comma whatever fields are set.
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" item_name = '{0}'", SqlText(obj.item_name)));
            }
            if (!string.IsNullOrEmpty(obj.item_subno))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" item_subno = '{0}'", SqlText(obj.item_subno)));
            }
            if (!string.IsNullOrEmpty(obj.item_subname))
            {
                if (temp1.Length > 0) temp1.Append(",");
                // Names of 10 or more characters are cut to their first 10, e.g. a 12-character
                // "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ"; shorter names pass through unchanged.
                string sub_name_length = obj.item_subname.Length >= 10 ? obj.item_subname.Substring(0, 10) : obj.item_subname;
                temp1.Append(string.Format(" item_subname = '{0}'", SqlText(sub_name_length)));
            }
            if (!string.IsNullOrEmpty(obj.class_no))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" class_no = '{0}'", SqlText(obj.class_no)));
            }
            if (!string.IsNullOrEmpty(obj.weight_flag))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" weight_flag = '{0}'", SqlText(obj.weight_flag)));
            }
            if (!string.IsNullOrEmpty(obj.brand_no))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" brand_no = '{0}'", SqlText(obj.brand_no)));
            }
            if (!string.IsNullOrEmpty(obj.sup_no))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" sup_no = '{0}'", SqlText(obj.sup_no)));
            }
            if (!string.IsNullOrEmpty(obj.item_size))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" item_size = '{0}'", SqlText(obj.item_size)));
            }
            if (!string.IsNullOrEmpty(obj.unit_no))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" unit_no = '{0}'", SqlText(obj.unit_no)));
            }
            // Prices are taken as strings and written as quoted literals, leaving any conversion
            // to the column type to the database.
            if (!string.IsNullOrEmpty(obj.base_price))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" base_price = '{0}'", SqlText(obj.base_price)));
            }
            if (!string.IsNullOrEmpty(obj.in_price))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" in_price = '{0}'", SqlText(obj.in_price)));
            }
            if (!string.IsNullOrEmpty(obj.sale_price))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" sale_price = '{0}'", SqlText(obj.sale_price)));
            }
            if (!string.IsNullOrEmpty(obj.vip_price))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" vip_price = '{0}'", SqlText(obj.vip_price)));
            }
            if (!string.IsNullOrEmpty(obj.product_area))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" product_area = '{0}'", SqlText(obj.product_area)));
            }
            if (!string.IsNullOrEmpty(obj.grade))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" grade = '{0}'", SqlText(obj.grade)));
            }
            // Numeric fields in this group are written only when greater than zero, so a zero or
            // negative value leaves the stored value unchanged.
            if (obj.init_qty > 0)
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" init_qty = {0}", obj.init_qty));
            }
            if (!string.IsNullOrEmpty(obj.sale_type))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" sale_type = '{0}'", SqlText(obj.sale_type)));
            }
            if (!string.IsNullOrEmpty(obj.counter_no))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" counter_no = '{0}'", SqlText(obj.counter_no)));
            }
            if (obj.shelf_day > 0)
            {
                if (temp1.Length > 0) temp1.Append(",");
                // shelf_day is stored in the column named bitch_date.
                temp1.Append(string.Format(" bitch_date = {0}", obj.shelf_day));
            }
            if (obj.buy_cycle > 0)
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" buy_cycle = {0}", obj.buy_cycle));
            }
            if (obj.arrive_cycle > 0)
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" arrive_cycle = {0}", obj.arrive_cycle));
            }
            if (obj.buy_tax > 0)
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" buy_tax = {0}", obj.buy_tax));
            }
            if (obj.sale_tax > 0)
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" sale_tax = {0}", obj.sale_tax));
            }
            if (!string.IsNullOrEmpty(obj.bind_flag))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" bind_flag = '{0}'", SqlText(obj.bind_flag)));
            }
            if (!string.IsNullOrEmpty(obj.item_son_no))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" item_son_no = '{0}'", SqlText(obj.item_son_no)));
            }
            if (obj.item_son_qty > 0)
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" item_son_qty = {0}", obj.item_son_qty));
            }
            if (!string.IsNullOrEmpty(obj.flag1))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" flag1 = '{0}'", SqlText(obj.flag1)));
            }
            if (!string.IsNullOrEmpty(obj.flag2))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" flag2 = '{0}'", SqlText(obj.flag2)));
            }
            if (!string.IsNullOrEmpty(obj.stock_flag))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" stock_flag = '{0}'", SqlText(obj.stock_flag)));
            }
            if (!string.IsNullOrEmpty(obj.sub_price_flag))
            {
                if (temp1.Length > 0) temp1.Append(",");
                // The property sub_price_flag maps to the column sub_pric_flag.
                temp1.Append(string.Format(" sub_pric_flag = '{0}'", SqlText(obj.sub_price_flag)));
            }
            if (!string.IsNullOrEmpty(obj.changepx_flag))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" changepx_flag = '{0}'", SqlText(obj.changepx_flag)));
            }
            if (!string.IsNullOrEmpty(obj.branch_buy))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" branch_buy = '{0}'", SqlText(obj.branch_buy)));
            }
            if (!string.IsNullOrEmpty(obj.other1))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" other1 = '{0}'", SqlText(obj.other1)));
            }
            if (!string.IsNullOrEmpty(obj.other2))
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" other2 = '{0}'", SqlText(obj.other2)));
            }
            // Unlike the earlier numeric fields, num1 through num5 are written when zero as well,
            // so only a negative value leaves them out.
            if (obj.num1 >= 0)
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" num1 = {0}", obj.num1));
            }
            if (obj.num2 >= 0)
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" num2 = {0}", obj.num2));
            }
            if (obj.num3 >= 0)
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" num3 = {0}", obj.num3));
            }
            if (obj.num4 >= 0)
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" num4 = {0}", obj.num4));
            }
            if (obj.num5 >= 0)
            {
                if (temp1.Length > 0) temp1.Append(",");
                temp1.Append(string.Format(" num5 = {0}", obj.num5));
            }

            // With no qualifying field, sql stays "" and no BaItem statement is produced, though
            // the branch statements below can still run.
            if (temp1.Length > 0)
            {
                if (branch_no != "00000000")
                {
                    // Gives the BaItem statement a leading space when a branch is given; the later
                    // concatenation supplies its own separators either way.
                    sql = " ";
                }
                // item_spec is set to oper_id on every BaItem update, after the assignments
                // gathered in temp1.
                sql = sql + "update BaItem set"
                    + temp1.ToString()
                    + ", item_spec = '" + SqlText(oper_id) +
                    "' where item_no = '" + SqlText(obj.item_no) + "' ";
            }
            // Branch statements are needed only when at least one price is present, which also
            // means temp2 receives at least one assignment and the SET clause below is never
            // empty.
            if (branch_no != "00000000"
                && (!string.IsNullOrEmpty(obj.sale_price)
                    || !string.IsNullOrEmpty(obj.in_price)
                    || !string.IsNullOrEmpty(obj.vip_price)
                    || !string.IsNullOrEmpty(obj.base_price)))
            {
                // Ensures a StoBranchItem row exists for this item and branch before it is
                // updated, so a first-time branch price creates the row instead of the update
                // matching nothing.
                branchSql = string.Format("if not exists (select 1 from StoBranchItem where item_no = '{0}' and branch_id = '{1}') insert into StoBranchItem (item_no, branch_id) values ('{0}', '{1}')", SqlText(obj.item_no), SqlText(branch_no));
                if (!string.IsNullOrEmpty(obj.base_price))
                {
                    if (temp2.Length > 0) temp2.Append(",");
                    temp2.Append(string.Format(" base_price = '{0}'", SqlText(obj.base_price)));
                }
                if (!string.IsNullOrEmpty(obj.in_price))
                {
                    if (temp2.Length > 0) temp2.Append(",");
                    temp2.Append(string.Format(" in_price = '{0}'", SqlText(obj.in_price)));
                }
                if (!string.IsNullOrEmpty(obj.sale_price))
                {
                    if (temp2.Length > 0) temp2.Append(",");
                    temp2.Append(string.Format(" sale_price = '{0}'", SqlText(obj.sale_price)));
                }
                if (!string.IsNullOrEmpty(obj.vip_price))
                {
                    if (temp2.Length > 0) temp2.Append(",");
                    temp2.Append(string.Format(" vip_price = '{0}'", SqlText(obj.vip_price)));
                }
                // The space separates the conditional insert from the following update inside the
                // same batch.
                branchSql = branchSql + " ";
                // Only the four price columns plus item_spec are set at branch level; every other
                // field applies only to BaItem.
                branchSql = branchSql + "update StoBranchItem set"
                    + temp2.ToString()
                    + ", item_spec = '" + SqlText(oper_id)
                    + "' where item_no = '" + SqlText(obj.item_no)
                    + "' and branch_id = '" + SqlText(branch_no) + "' ";
            }
            if (branch_no != "00000000" && !string.IsNullOrEmpty(obj.sale_price))
            {
                EditbranchSalePriceSql(obj.item_no, branch_no, obj.sale_price);
            }
            // Example: item_name "Tea" with branch "00000000", and assuming no other assignment
            // qualifies, gives "update BaItem set item_name = 'Tea', item_spec = '…' where item_no
            // = '…' " followed by two spaces.
            return string.Concat(sql, " ", branchSql, " ");
        }
        private bool validataBarcode(string item_no, string item_subno)
        {
            return true;
        }
        private void Correcting(ItemCreate obj)
        {
            //规范商品信息
            if (string.IsNullOrEmpty(obj.base_price))
            {
                obj.base_price = "0";
            }
            if (string.IsNullOrEmpty(obj.in_price))
            {
                obj.in_price = "0";
            }
            if (string.IsNullOrEmpty(obj.sale_price))
            {
                obj.sale_price = "0";
            }
            if (string.IsNullOrEmpty(obj.state))
            {
                obj.state = "1";
            }
            if (string.IsNullOrEmpty(obj.vip_price))
            {
                obj.vip_price = "0";
            }
        }
        private string EditbranchSalePriceSql(string item_no, string branch_no, string new_px)
        {
            return string.Format(@"update StoBranchItem set sale_price = {2}, update_run_id = update_run_id + 1  where item_no = '{0}' and branch_id = '{1}'", SqlText(item_no), SqlText(branch_no), new_px);
        }
        /// <summary>
        /// Key that identifies this handler; it is the same key reported for the request type.
        /// </summary>
        public string RequestName()
        {
            return "ba_item_edit";
        }
    }
}
