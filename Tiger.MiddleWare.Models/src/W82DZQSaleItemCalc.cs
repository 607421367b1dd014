/*
 * Two plain data classes for electronic-coupon calculation. W82DZQSaleItemCalc describes one sale
 * line as input: barcode, quantity, sale and original price, and a special-price marker.
 * W82DZQInfo describes one coupon with its validity window, discount kind and amounts. Neither
 * class holds logic, and each property only reads or writes its backing field.
 */
using Tiger.Utility;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 商品可用电子券计算入参
    /// </summary>
    public class W82DZQSaleItemCalc
    {
        private string _ItemNo;
        /// <summary>
        /// 条形码
        /// </summary> 
        public string ItemNo
        {
            get { return _ItemNo; }
            set { _ItemNo = value; }
        }

        /// <summary>
        /// A decimal, so fractional quantities can be stored, and it defaults to 0 when not set.
        /// </summary>
        private decimal _SaleQty;
        /// <summary>
        /// 销售数量
        /// </summary> 
        public decimal SaleQty
        {
            get { return _SaleQty; }
            set { _SaleQty = value; }
        }

        /// <summary>
        /// Stored apart from SourcePrice, so a line can carry both the price it sold at and its
        /// original price, for example 8.50 sold against 10.00.
        /// </summary>
        private decimal _SalePrice;
        /// <summary>
        /// 商品售价
        /// </summary> 
        public decimal SalePrice
        {
            get { return _SalePrice; }
            set { _SalePrice = value; }
        }

        private decimal _SourcePrice;
        /// <summary>
        /// 商品原价
        /// </summary>   
        public decimal SourcePrice
        {
            get { return _SourcePrice; }
            set { _SourcePrice = value; }
        }

        /// <summary>
        /// Held as a string rather than a bool, so comparisons must match the exact text such as
        /// "TRUE" or "FALSE", and any other value is stored as given.
        /// </summary>
        private string _SpecType;
        /// <summary>
        /// 商品性质  TRUE特价商品  FALSE正价商品
        /// </summary> 
        public string SpecType
        {
            get { return _SpecType; }
            set { _SpecType = value; }
        }
    }

    /// <summary>
    /// 电子券信息
    /// </summary>
    public class W82DZQInfo
    {
        private string _CouponName;
        /// <summary>
        /// 券名称
        /// </summary> 
        public string CouponName
        {
            get { return _CouponName; }
            set { _CouponName = value; }
        }

        private string _DZQNo;
        /// <summary>
        /// 电子券NO
        /// </summary> 
        public string DZQNo
        {
            get { return _DZQNo; }
            set { _DZQNo = value; }
        }

        /// <summary>
        /// The dates are plain strings that are not parsed here, so format and range checks fall to
        /// whatever reads them.
        /// </summary>
        private string _BeginDate;
        /// <summary>
        /// 开始使用日期
        /// </summary> 
        public string BeginDate
        {
            get { return _BeginDate; }
            set { _BeginDate = value; }
        }

        private string _EndDate;
        /// <summary>
        /// 截至使用日期
        /// </summary> 
        public string EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        /// <summary>
        /// A string code rather than an enum, and "0" and "1" are the documented values, but
        /// nothing stops other text from being stored.
        /// </summary>
        private string _DsctFlag;
        /// <summary>
        /// 0：面额券 1：金额券
        /// </summary> 
        public string DsctFlag
        {
            get { return _DsctFlag; }
            set { _DsctFlag = value; }
        }

        private decimal _DsctAmt;
        /// <summary>
        /// 优惠金额
        /// </summary> 
        public decimal DsctAmt
        {
            get { return _DsctAmt; }
            set { _DsctAmt = value; }
        }

        /// <summary>
        /// Kept apart from DsctAmt, so the nominal discount and the real amount can differ, for
        /// example a 10.00 coupon with RealAmt 6.00, and nothing here computes one from the other.
        /// </summary>
        private decimal _RealAmt;
        /// <summary>
        /// 真实优惠金额
        /// </summary> 
        public decimal RealAmt
        {
            get { return _RealAmt; }
            set { _RealAmt = value; }
        }
    }
}
