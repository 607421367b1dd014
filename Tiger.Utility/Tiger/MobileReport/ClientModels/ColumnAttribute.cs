using System;
using System.Collections.Generic;
using System.Reflection;

namespace Tiger.MobileReport.ClientModels
{
    /// <summary>
    /// 实体属性对应的数据列
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        /// <summary>
        /// 列名（为空时用属性名）
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 取类型的列头：属性名 → { 属性名, 列名, 属性类型, 列特性, PropertyInfo }，按属性顺序，只含带列特性的属性
        /// </summary>
        public static Dictionary<string, object[]> GetColHeads(Type type)
        {
            Dictionary<string, object[]> heads = new Dictionary<string, object[]>();
            foreach (PropertyInfo pi in type.GetProperties())
            {
                ColumnAttribute col = pi.GetCustomAttribute<ColumnAttribute>();
                if (col == null)
                {
                    continue;
                }
                heads.Add(pi.Name, new object[] { pi.Name, col.Name ?? pi.Name, pi.PropertyType, col, pi });
            }
            return heads;
        }
    }
}
