using System.Data;
using Tiger.MiddleWare.Models;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 公共方法: reading a data row into a model (CreateSqlHelper's fill), and the installed edition.
    /// </summary>
    public static class CommonHelper
    {
        /// <summary>
        /// Fills the model's properties from the reader's current row (CreateSqlHelper.SetValByRecord);
        /// returns the model, boxed when it is a struct, or null when a column is missing.
        /// </summary>
        public static object ConvertToModel(object model, IDataReader reader)
        {
            return CreateSqlHelper.SetValByRecord(model, reader);
        }

        /// <summary>
        /// Fills the model's properties from the row (CreateSqlHelper.SetVal); returns the model,
        /// boxed when it is a struct, or null when a column is missing.
        /// </summary>
        public static object ConvertToModel(object model, DataRow row)
        {
            return CreateSqlHelper.SetVal(model, row);
        }

        /// <summary>
        /// The installed edition named in the service settings.
        /// </summary>
        public static ProductType GetProdutType(MiddleWareArgs args)
        {
            return args.Product.ProductType;
        }
    }
}
