using System;
using System.Data;

namespace Tiger.DataAccessEx.Build
{
    /// <summary>
    /// 对象的字段信息
    /// </summary>
    public class UFieldInfo
    {
        /// <summary>
        /// 默认构造方法
        /// </summary>
        public UFieldInfo()
        {
        }

        /// <summary>
        /// 创建新的实例
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="dataType">数据类型</param>
        public UFieldInfo(string fieldName, string dataType)
            : this(fieldName, dataType, true, null, false, false)
        {
        }

        /// <summary>
        /// 创建新的实例
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="dataType">数据类型</param>
        /// <param name="nullable">可空</param>
        public UFieldInfo(string fieldName, string dataType, bool nullable)
            : this(fieldName, dataType, nullable, null, false, false)
        {
        }

        /// <summary>
        /// 创建新的实例
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="dataType">数据类型</param>
        /// <param name="nullable">可空</param>
        /// <param name="defaultValue">默认值</param>
        public UFieldInfo(string fieldName, string dataType, bool nullable, string defaultValue)
            : this(fieldName, dataType, nullable, defaultValue, false, false)
        {
        }

        /// <summary>
        /// 创建新的实例
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="dataType">数据类型</param>
        /// <param name="nullable">可空</param>
        /// <param name="defaultValue">默认值</param>
        /// <param name="isPrimaryKey">主键</param>
        public UFieldInfo(string fieldName, string dataType, bool nullable, string defaultValue, bool isPrimaryKey)
        {
            this.FieldName = fieldName;
            this.DataType = dataType;
            this.Nullable = nullable;
            this.DefaultValue = defaultValue;
            this.IsPrimaryKey = isPrimaryKey;
            // Auto-increment is inferred only here, and only when dataType is exactly "Int64". The
            // check is case-sensitive, so "int64" or "Int32" gives false. The shorter constructors
            // chain to the six-argument one with false and never infer it.
            this.IsAutoIncrement = dataType == DbType.Int64.ToString();
        }


        /// <summary>
        /// 创建新的实例
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="dataType">数据类型</param>
        /// <param name="nullable">可空</param>
        /// <param name="defaultValue">默认值</param>
        /// <param name="isPrimaryKey">主键</param>
        /// <param name="isAutoIncrement">自动增长</param>
        public UFieldInfo(string fieldName, string dataType, bool nullable, string defaultValue, bool isPrimaryKey, bool isAutoIncrement)
        {
            // This constructor takes auto-increment as given, with no link to dataType or
            // isPrimaryKey. A caller can mark a non-key or non-Int64 column as auto-increment.
            this.FieldName = fieldName;
            this.DataType = dataType;
            this.Nullable = nullable;
            this.DefaultValue = defaultValue;
            this.IsPrimaryKey = isPrimaryKey;
            this.IsAutoIncrement = isAutoIncrement;
        }

        /// <summary>
        /// The default constructor leaves every string null and every flag false. The other
        /// constructors default Nullable to true unless it is passed.
        /// </summary>
        private string fieldName;

        /// <summary>
        /// 获取或设置 字段名
        /// </summary>
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }

        private string dataType;
        /// <summary>
        /// 获取或设置 数据类型
        /// </summary>
        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        /// <summary>
        /// Nullable and IsPrimaryKey are stored separately, so a column can be both nullable and a
        /// primary key.
        /// </summary>
        private bool nullable;

        /// <summary>
        /// 获取或设置可空
        /// </summary>
        public bool Nullable
        {
            get { return nullable; }
            set { nullable = value; }
        }

        /// <summary>
        /// A null DefaultValue is what the shorter constructors pass when no default is given.
        /// </summary>
        private string defaultValue;
        /// <summary>
        /// 获取或设置 默认值
        /// </summary>
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        private bool isPrimaryKey;

        /// <summary>
        /// 获取或设置是否为主键
        /// </summary>
        public bool IsPrimaryKey
        {
            get { return isPrimaryKey; }
            set { isPrimaryKey = value; }
        }

        /// <summary>
        /// This value can change after construction even when it was inferred from DataType.
        /// Changing DataType later does not update it.
        /// </summary>
        private bool isAutoIncrement;
        /// <summary>
        /// 获取或设置是否自动增长
        /// </summary>
        public bool IsAutoIncrement
        {
            get { return isAutoIncrement; }
            set { isAutoIncrement = value; }
        }
    }
}
