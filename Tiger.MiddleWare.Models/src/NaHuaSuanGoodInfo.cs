using Tiger.Utility;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 纳华算商品信息
    /// </summary>
    public class NaHuaSuanGoodInfo
    {
        /// <summary>
        /// One entry in goodsDetail. Quantity and prices are decimal, so fractional quantities such
        /// as weighed goods fit. The property names are the JSON field names and must stay as they
        /// are.
        /// </summary>
        public NaHuaSuanGoodInfo() {
        }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string prodNo { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string prodName { get; set; }

        /// <summary>
        ///商品数量
        /// </summary>
        public decimal prodNum { get; set; }

        /// <summary>
        /// 商品原价
        /// </summary>
        public decimal prodPriPrice { get; set; }

        /// <summary>
        /// 商品出售价格
        /// </summary>
        public decimal prodSalePrice { get; set; }

        /// <summary>
        /// 商品结算扣点
        /// </summary>
        public decimal prodAdFeeRate { get; set; }

        /// <summary>
        /// 商品分类
        /// </summary>
        public string prodCategoryName { get; set; }
    }
}
