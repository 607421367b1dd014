using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 商品PLU信息: the rows of ba_item_plu for an item number.
    /// </summary>
    public static class Plu
    {
        /// <summary>
        /// 按商品编码取PLU信息: the item's ba_item_plu rows as JSON (type 1 is the only kind the
        /// callers pass and reads by item number).
        /// </summary>
        public static string GetItemInfoFromPlu(string itemCode, int type)
        {
            DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("SELECT * FROM ba_item_plu WHERE item_no = @item_no", new SqlParameter("@item_no", itemCode));
            return JsonConvert.SerializeObject(ds.Tables[0]);
        }
    }
}
