using System;
using Tiger;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 门店信息图片
    /// </summary>
    public class AlipayBranchImageInfo
    {
        /// <summary>
        /// 门店图片标识
        /// </summary>
        public string ImageID { get; set; }
        /// <summary>
        /// 图片名称
        /// </summary>
        public string ImageName { get; set; }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImagePath { get; set; }
        public string ImageId { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }
}
