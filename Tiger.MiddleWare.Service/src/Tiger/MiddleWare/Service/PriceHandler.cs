using System.Data;
using System.Data.SqlClient;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 商品价格检索: the ba_item rows whose item number or barcode is the code.
    /// </summary>
    public static class PriceHandler
    {
        /// <summary>
        /// 重新检索商品价格: itemInfo gets the matching rows; false when none match.
        /// </summary>
        public static bool ReGetItemPrice(string barCode, string applyCode, string posCode, ref object itemInfo)
        {
            DataTable table = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("SELECT * FROM ba_item WHERE item_no = @code OR barcode = @code", new SqlParameter("@code", barCode ?? "")).Tables[0];
            itemInfo = table;
            return table.Rows.Count > 0;
        }
    }
}
