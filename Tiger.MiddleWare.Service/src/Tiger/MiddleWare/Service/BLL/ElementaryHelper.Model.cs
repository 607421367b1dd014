using System.Data;

namespace Tiger.MiddleWare.Service.BLL
{
    internal partial class ElementaryHelper
    {
        /// <summary>
        /// Fills the model from the reader's current row (CommonHelper.ConvertToModel).
        /// </summary>
        private static object ReaderToModel(object model, IDataReader reader)
        {
            return CommonHelper.ConvertToModel(model, reader);
        }
    }
}
