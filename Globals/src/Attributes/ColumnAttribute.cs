/*
 * Describes how one entity property maps to a database column: its name, key and identity flags,
 * data type, default value, nullability, and whether inserts and updates may include it. The
 * attribute only stores these values, and other code reads them by reflection from the property it
 * decorates. Each longer constructor fills more settings by position. OnlyLocal, Uniquene and
 * TableName, and Title except in the longest overload, can only be set as named property arguments
 * in the attribute usage. AttributeUsage allows one instance per property and hides it from
 * overriding properties in derived classes.
 */
using System;

namespace Globals.Attributes
{
    /// <summary>
    /// 属性特性，标注某属性对应的数据表的字段信息
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class ColumnAttribute : Attribute
    {
        /// <summary>
        /// The parameterless constructor sets this to true, so a bare [Column] reports the column
        /// as allowed for both insert and update.
        /// </summary>
        private bool m_AllowInserted;
        private bool m_AllowUpdated;
        /// <summary>
        /// The parameterless constructor leaves this null, so a reader gets null when the attribute
        /// was applied without a name.
        /// </summary>
        private string m_ColumnName;
        private string m_Title;
        private bool m_IsPrimary;
        private string m_DataType;
        private bool m_IsAutoIncrement;
        private string m_DefaultValue;
        /// <summary>
        /// No constructor defaults this to true, so unless allowNull is passed or AllowNull is
        /// named, the column reports that nulls are not allowed.
        /// </summary>
        private bool m_AllowNull;
        private bool m_Uniquene;
        /// <summary>
        /// OnlyLocal, Uniquene and m_tableName appear in no constructor, so they stay false or null
        /// unless set as named arguments.
        /// </summary>
        private bool m_OnlyLocal;
        private string m_tableName;
        #region  构造函数

        /// <summary>
        /// 初始化 ColumnAttribute 类
        /// </summary>
        public ColumnAttribute()
        {
            // Only the name, the key flag and the two write permissions are set here, and every
            // other field keeps its CLR default. For example, [Column] alone gives ColumnName
            // null, IsPrimary false, AllowUpdated true, AllowInserted true and AllowNull false.
            m_ColumnName = null;
            m_IsPrimary = false;
            m_AllowUpdated = true;
            m_AllowInserted = true;
        }

        /// <summary>
        /// 初始化 ColumnAttribute 类
        /// </summary>
        /// <param name="columnName">字段名称</param>
        /// <param name="isPrimary">是否主键</param>
        /// <param name="allowUpdated">当该实体更新数据库时候是否允许更新该字段</param>
        /// <param name="allowInserted">当进行插入数据库时候是否允许插入该字段</param>
        public ColumnAttribute(string columnName, bool isPrimary, bool allowUpdated, bool allowInserted)
        {
            // These are the same four settings as the parameterless form, but taken from the
            // caller. DataType, DefaultValue and Title stay null, and the remaining flags stay
            // false.
            m_ColumnName = columnName;
            m_IsPrimary = isPrimary;
            m_AllowUpdated = allowUpdated;
            m_AllowInserted = allowInserted;
        }

        /// <summary>
        /// 初始化 ColumnAttribute 类
        /// </summary>
        /// <param name="columnName">字段名称</param>
        /// <param name="isPrimary">是否主键</param>
        /// <param name="allowUpdated">当该实体更新数据库时候是否允许更新该字段</param>
        /// <param name="allowInserted">当进行插入数据库时候是否允许插入该字段</param>
        /// <param name="dataType">字段的数据类型</param>
        /// <param name="isAutoIncrement">是否自增列</param>
        /// <param name="defaultValue">字段的默认值</param>
        /// <param name="allowNull">允许空值</param>
        public ColumnAttribute(string columnName, bool isPrimary, bool allowUpdated, bool allowInserted, string dataType, bool isAutoIncrement, string defaultValue, bool allowNull)
        {
            // This extends the four-argument form with schema details. DataType and DefaultValue
            // are kept as the given strings, with no parsing or checking.
            m_ColumnName = columnName;
            m_IsPrimary = isPrimary;
            m_AllowUpdated = allowUpdated;
            m_AllowInserted = allowInserted;
            m_DataType = dataType;
            m_IsAutoIncrement = isAutoIncrement;
            m_DefaultValue = defaultValue;
            m_AllowNull = allowNull;
        }


        /// <summary>
        /// 初始化 ColumnAttribute 类
        /// </summary>
        /// <param name="columnName">字段名称</param>
        /// <param name="isPrimary">是否主键</param>
        /// <param name="allowUpdated">当该实体更新数据库时候是否允许更新该字段</param>
        /// <param name="allowInserted">当进行插入数据库时候是否允许插入该字段</param>
        /// <param name="dataType">字段的数据类型</param>
        /// <param name="isAutoIncrement">是否自增列</param>
        /// <param name="defaultValue">字段的默认值</param>
        /// <param name="allowNull">允许空值</param>
        /// <param name="title">标题</param>
        public ColumnAttribute(string columnName, bool isPrimary, bool allowUpdated, bool allowInserted, string dataType, bool isAutoIncrement, string defaultValue, bool allowNull, string title)
        {
            // This is identical to the eight-argument overload plus Title, and it is the only
            // positional way to set the caption.
            m_ColumnName = columnName;
            m_IsPrimary = isPrimary;
            m_AllowUpdated = allowUpdated;
            m_AllowInserted = allowInserted;
            m_DataType = dataType;
            m_IsAutoIncrement = isAutoIncrement;
            m_DefaultValue = defaultValue;
            m_AllowNull = allowNull;
            m_Title = title;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置插入数据库时是否允许插入该字段
        /// </summary>
        public bool AllowInserted
        {
            // Public setters let a usage such as [Column("Id", true, false, false, IsAutoIncrement
            // = true)] add settings that the chosen overload does not take.
            get
            {
                return m_AllowInserted;
            }
            set
            {
                m_AllowInserted = value;
            }
        }
        /// <summary>
        /// 获取或设置更新数据库时是否允许更新该字段
        /// </summary>
        public bool AllowUpdated
        {
            get
            {
                return m_AllowUpdated;
            }
            set
            {
                m_AllowUpdated = value;
            }
        }
        /// <summary>
        /// 获取或设置字段名称
        /// </summary>
        public string ColumnName
        {
            get
            {
                return m_ColumnName;
            }
            set
            {
                m_ColumnName = value;
            }
        }
        /// <summary>
        /// 获取或设置本字段是否主键
        /// </summary>
        public bool IsPrimary
        {
            get
            {
                return m_IsPrimary;
            }
            set
            {
                m_IsPrimary = value;
            }
        }
        /// <summary>
        /// 获取或设置字段的数据类型
        /// </summary>
        public string DataType
        {
            get
            {
                return m_DataType;
            }
            set
            {
                m_DataType = value;
            }
        }
        /// <summary>
        /// 获取或设置是否自增列
        /// </summary>
        public bool IsAutoIncrement
        {
            get
            {
                return m_IsAutoIncrement;
            }
            set
            {
                m_IsAutoIncrement = value;
            }
        }
        /// <summary>
        /// 获取或设置字段的默认值
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return m_DefaultValue;
            }
            set
            {
                m_DefaultValue = value;
            }
        }
        /// <summary>
        /// 获取或设置允许空值
        /// </summary>
        public bool AllowNull
        {
            get
            {
                return m_AllowNull;
            }
            set
            {
                m_AllowNull = value;
            }
        }



        /// <summary>
        /// 获取或设置只保存本地
        /// </summary>
        public bool OnlyLocal
        {
            get
            {
                return m_OnlyLocal;
            }
            set
            {
                m_OnlyLocal = value;
            }
        }
        /// <summary>
        /// 获取或设置唯一标识
        /// </summary>
        public bool Uniquene
        {
            // The name must be written exactly as Uniquene when used as a named argument.
            get
            {
                return m_Uniquene;
            }
            set
            {
                m_Uniquene = value;
            }
        }
        /// <summary>
        /// 获取或设置标题
        /// </summary>
        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }
        /// <summary>
        /// 获取或设置表名称
        /// </summary>
        public string TableName
        {
            // This per-column table name is separate from TableAttribute.TableName, and nothing in
            // this class links the two.
            get
            {
                return m_tableName;
            }

            set
            {
                m_tableName = value;
            }
        }
        #endregion
    }
}
