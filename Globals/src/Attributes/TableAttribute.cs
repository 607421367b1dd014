/*
 * Marks an entity class with its main table name, the name of a table holding its change records,
 * a description, the name of its modification-time column and a local sync flag. Only the two
 * table names are constructor parameters, and the rest are named arguments. It is applied once per
 * class and is not seen on subclasses.
 */
using System;

namespace Globals.Attributes
{
    /// <summary>
    /// 类属性，标注某实体对应的数据表的信息
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class TableAttribute : Attribute
    {
        private string m_TableName;
        private string m_UpdateTableName;
        private string m_TableDesc;
        private string m_UpdateTime;
        /// <summary>
        /// This defaults to false because no constructor sets it.
        /// </summary>
        private bool m_SynchLocal; 
        #region  构造函数

        /// <summary>
        /// 初始化 TableAttribute 类
        /// </summary>
        public TableAttribute()
        {
            // Both names start null, so [Table] with no arguments reports neither table, and
            // TableDesc and UpdateTime are null as well.
            m_TableName = null;
            m_UpdateTableName = null;
        }

        /// <summary>
        /// 初始化 TableAttribute 类
        /// </summary>
        /// <param name="tableName">表格名称</param>
        /// <param name="updateTableName">历史表格名称</param>
        public TableAttribute(string tableName, string updateTableName)
        {
            // Both strings are stored as given, so a null or empty updateTableName is accepted.
            m_TableName = tableName;
            m_UpdateTableName = updateTableName;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置表名称
        /// </summary>
        public string TableName
        {
            get
            {
                return m_TableName;
            }
            set
            {
                m_TableName = value;
            }
        }
        /// <summary>
        /// 获取或设置表说明
        /// </summary>
        public string TableDesc
        {
            get
            {
                return m_TableDesc;
            }
            set
            {
                m_TableDesc = value;
            }
        }
        /// <summary>
        /// 获取或设置修改记录表名称
        /// </summary>
        public string UpdateTableName
        {
            get
            {
                return m_UpdateTableName;
            }
            set
            {
                m_UpdateTableName = value;
            }
        }
        /// <summary>
        /// 获取或设置修改时间的那个字段
        /// </summary>
        public string UpdateTime
        {
            // This holds a column name as text, not a time value; for example, UpdateTime =
            // "ModifyTime" names that column.
            get
            {
                return m_UpdateTime;
            }
            set
            {
                m_UpdateTime = value;
            }
        }
        /// <summary>
        /// 获取或设置是否同步本地
        /// </summary>
        public bool SynchLocal
        {
            get
            {
                return m_SynchLocal;
            }
            set
            {
                m_SynchLocal = value;
            }
        }
        #endregion
    }
}
