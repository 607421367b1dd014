using System.Collections.Generic;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 门店列表返回结果
    /// </summary>
    public class BranchListResponse : BaseResponse
    {
        /// <summary>
        /// 门店总数
        /// </summary>
        public int Total { get; set; }
        /// <summary>
        /// 门店列表
        /// </summary>
        public List<AlipayShopInfo> List { get; set; }
    }
}
