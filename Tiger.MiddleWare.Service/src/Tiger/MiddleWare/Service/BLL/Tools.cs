using System.Data;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 工具: filling a model from a data row.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Copies the row's columns into the model's members of the same name
        /// (CommonHelper.ConvertToModel); returns the model (boxed when it is a struct).
        /// </summary>
        public static object SetModeValue(object model, DataRow row)
        {
            return CommonHelper.ConvertToModel(model, row);
        }
    }
}
