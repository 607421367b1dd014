using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// The names under which the service reads the installed edition; each one is
    /// Product.ProductType.
    /// </summary>
    public partial class MiddleWareArgs
    {
        /// <summary>
        /// 产品类型 (Product.ProductType).
        /// </summary>
        public ProductType ProductType
        {
            get { return Product.ProductType; }
        }

        /// <summary>
        /// 产品类型 as text (the edition's name).
        /// </summary>
        public string ProductTypes
        {
            get { return Product.ProductType.ToString(); }
        }

        public ProductType GetProductType()
        {
            return Product.ProductType;
        }

        public ProductType getProductType()
        {
            return Product.ProductType;
        }
    }
}
