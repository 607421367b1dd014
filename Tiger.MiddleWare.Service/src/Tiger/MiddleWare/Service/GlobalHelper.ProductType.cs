using Tiger.MiddleWare.Models;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Service
{
    public static partial class GlobalHelper
    {
        /// <summary>
        /// The installed edition named in the service settings.
        /// </summary>
        public static ProductType GetProductType(MiddleWareArgs args)
        {
            return args.Product.ProductType;
        }
    }
}
