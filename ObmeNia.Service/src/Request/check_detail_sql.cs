/*
 * Builds SQL command text for one stock-count detail row in table invt004: an insert, an update of
 * real_qty, or a delete, each keyed by sheet_no and item_no. Values go into the text as quoted
 * literals after Quote doubles their single quotes, and the caller supplies line_no for inserts.
 */
using System;
using ObmeNia.Service.Utility;

namespace ObmeNia.Service.Request
{
    class check_detail_sql
    {
        internal string sheet_no { get; set; }
        internal string item_no { get; set; }
        internal string real_qty { get; set; }
        internal string branch_no { get; set; }
        internal string stock2_qty { get; set; }
        internal string use_2unit_flag { get; set; }
        internal string memo { get; set; }
        const string 插入盘点单明细 = "insert into invt004 (sheet_no,line_no,item_no,real_qty,branch_no,memo) VALUES ('{0}',{1},'{2}','{3}','{4}','{5}')";
        const string 带最小单位的插入盘点单明细 = "insert into invt004 (sheet_no,line_no,item_no,real_qty,branch_no,stock2_qty,memo) VALUES ('{0}',{1},'{2}','{3}','{4}',{5},'{6}')";

        const string 更新盘点单明细 = "UPDATE invt004 set real_qty = '{2}' where sheet_no = '{0}' and item_no = '{1}'";

        const string 删除盘点单明细 = "DELETE invt004 where sheet_no = '{0}' and item_no = '{1}'";
        
        internal string add(int line_no)
        {
            // Only the exact value "1" selects the insert that also writes stock2_qty; any other
            // value, null included, uses the six-column form.
            if (use_2unit_flag != "1")
            {
                return string.Format(插入盘点单明细, Quote(sheet_no), line_no, Quote(item_no), Quote(real_qty), Quote(branch_no), Quote(memo));
            }
            else
            {
                // stock2_qty is written unquoted as an integer: null or empty becomes 0, "12"
                // becomes 12, and a non-numeric value makes Convert.ToInt32 throw FormatException.
                return string.Format(带最小单位的插入盘点单明细, Quote(sheet_no), line_no, Quote(item_no), Quote(real_qty), Quote(branch_no), string.IsNullOrEmpty(stock2_qty) ? 0 : Convert.ToInt32(stock2_qty), Quote(memo));
            }

        }

        internal string update()
        {
            return string.Format(更新盘点单明细, Quote(sheet_no), Quote(item_no), Quote(real_qty));
        }

        internal string delete()
        {
            return string.Format(删除盘点单明细, Quote(sheet_no), Quote(item_no), Quote(real_qty));
        }

        private static string Quote(string value)
        {
            // Doubling quotes keeps a value such as O'Neil inside its literal as O''Neil; null
            // stays null, which string.Format renders as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
