using System;
using Tiger;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// A region entry; FAreaID links it to its parent region, forming a tree.
    /// </summary>
    public class AreaInfo
    {
        /// <summary>
        /// 地区编号
        /// </summary>
        public string AreaID { get; set; }
        /// <summary>
        /// 地区名称
        /// </summary>
        public string AreaName { get; set; }
        /// <summary>
        /// 父级地区编号
        /// </summary>
        public string FAreaID { get; set; }
    }
}
