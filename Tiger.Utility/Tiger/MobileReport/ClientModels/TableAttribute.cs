using System;

namespace Tiger.MobileReport.ClientModels
{
    /// <summary>
    /// 实体对应的数据表
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        /// <summary>
        /// 表名
        /// </summary>
        public string Name { get; set; }
    }
}
