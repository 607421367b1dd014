/*
 * Holds a table's schema as a name, a description and an ordered, mutable list of column
 * definitions. Every constructor starts that list empty, so FieldInfos is non-null unless a caller
 * later assigns null.
 */
using System.Collections.Generic;

namespace Tiger.DataAccessEx.Build
{
    /// <summary>
    /// 表结构信息
    /// </summary>
    public class TableSchema
    {
        /// <summary>
        /// 创建新的实例
        /// </summary>
        public TableSchema()
        {
            // Starting with an empty list lets callers add columns right after construction
            // without a null check.
            this.fieldInfos = new List<UFieldInfo>();
        }

        /// <summary>
        /// 创建新的实例
        /// </summary>
        /// <param name="tableName"></param>
        public TableSchema(string tableName)
        {
            this.fieldInfos = new List<UFieldInfo>();
            // The name is stored as given, without validation, so null or empty names pass
            // through.
            this.TableName = tableName;
        }

        /// <summary>
        /// 创建新的表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="displayName">说明</param>
        public TableSchema(string tableName, string displayName)
        {
            this.fieldInfos = new List<UFieldInfo>();
            this.TableName = tableName;
            this.DisplayName = displayName;
        }

        private string tableName;

        /// <summary>
        /// 获取或设置 表名
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        private string displayName;
        /// <summary>
        /// 获取或设置 表说明
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>
        /// The setter keeps the assigned list itself rather than a copy, so later changes to that
        /// list show through FieldInfos.
        /// </summary>
        private IList<UFieldInfo> fieldInfos;

        /// <summary>
        /// 获取或设置 表的列定义
        /// </summary>
        public IList<UFieldInfo> FieldInfos
        {
            get { return fieldInfos; }
            set { fieldInfos = value; }
        }
    }
}
