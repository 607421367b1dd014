using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 门店类目树: the category entries of the gateway's category tree reply.
    /// </summary>
    public class AlipayCategoryResponseInfo
    {
        /// <summary>
        /// 类目列表
        /// </summary>
        public List<AlipayBranchItemTypeInfo> ItemTypeInfo { get; set; }

        /// <summary>
        /// The reply's model as the SDK hands it over (JSON), read into the category entries.
        /// </summary>
        public static implicit operator AlipayCategoryResponseInfo(JObject model)
        {
            return model == null ? null : model.ToObject<AlipayCategoryResponseInfo>();
        }
    }
}
