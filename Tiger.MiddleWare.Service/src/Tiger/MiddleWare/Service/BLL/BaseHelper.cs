using System;
using System.Data;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 实体读取: a model made from the reader's current row.
    /// </summary>
    public static class BaseHelper
    {
        /// <summary>
        /// A new T filled from the current row, column names matching member names
        /// (CommonHelper.ConvertToModel).
        /// </summary>
        public static T GetModel<T>(IDataReader reader)
        {
            return (T)CommonHelper.ConvertToModel(Activator.CreateInstance<T>(), reader);
        }
    }
}
