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

        /// <summary>
        /// 显示名称: the name the settings window's product list shows (the product code).
        /// </summary>
        public string Name
        {
            get { return ProductCode; }
        }

        /// <summary>
        /// 值: the value the settings window's product list gives (the product type).
        /// </summary>
        public ProductType Value
        {
            get { return ProductType; }
        }

        /// <summary>
        /// 等于所代表的产品类型: the settings window selects the saved product by its ProductType
        /// (the list looks the item up with the item's Equals).
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ProductType ? ProductType == (ProductType)obj : base.Equals(obj);
        }
    }
}
