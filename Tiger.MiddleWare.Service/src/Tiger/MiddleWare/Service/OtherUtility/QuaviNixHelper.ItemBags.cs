using Newtonsoft.Json;

namespace Tiger.MiddleWare.Service.OtherUtility
{
    public partial class QuaviNixHelper
    {
        /// <summary>
        /// 获取商品包信息: the rows of item_bags as JSON.
        /// </summary>
        public static string queryItemBags()
        {
            return JsonConvert.SerializeObject(GlobalHelper._Global.GetDBHelper().ExecuteDataSet("SELECT * FROM item_bags").Tables[0]);
        }
    }
}
