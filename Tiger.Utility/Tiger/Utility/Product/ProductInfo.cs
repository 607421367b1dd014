using System;

namespace Tiger.Utility.Product
{
    /// <summary>
    /// 产品信息: one product the middleware serves. Serializable because MiddleWareArgs, which
    /// carries it, is serializable.
    /// </summary>
    [Serializable]
    public class ProductInfo
    {
        /// <summary>
        /// 产品代码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        public ProductType ProductType { get; set; }

        /// <summary>
        /// 数据库名称
        /// </summary>
        public string DatabaseName { get; set; }

        /// <summary>
        /// 到期日期
        /// </summary>
        public DateTime ExpiryDate { get; set; }
    }
}
